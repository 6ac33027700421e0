/*
 * One friend's entry: their user id, score and profile picture.
 */
using UnityEngine;

public class cFBUser {

	public string ID;
	public long Score;
	public Texture2D ProfileImage;
}
