/*
 * Holds the app's persistent data folder path, ending in a slash.
 */
using UnityEngine;

public class Database
{
	public static string Root = Application.persistentDataPath + "/";
}
