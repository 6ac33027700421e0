/*
 * Shows a card for a Facebook friend whose score is above the player's, with the remaining gap.
 * While the player is logged in, each coroutine pass picks a target if none is held and offsets
 * the card by TargetIncY. It then slides and fades the card in, updates the gap until the player's
 * score reaches the friend's, and slides and fades it out, after which the next friend is picked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class cTargetScore : MonoBehaviour {

	bool IamFirst;
	cFBUser TargetUser;
	Image ProfileImage;
	Text MeterText;
	Text InfoText;
	CanvasGroup mCanvasGroup;

	float CurrentY;
	float TargetY;

	public float TargetIncY;

	/// <summary>
	/// 1 slides in, 2 shows the gap, 3 slides out; leaving 3 sets 4 and drops the target, so the
	/// next pass picks another friend.
	/// </summary>
	int State; //frist slide slide&text slide back

	// Use this for initialization
	void Start () {
		IamFirst = false;
		ProfileImage = this.transform.Find ("ProfileImage").gameObject.GetComponent<Image> ();
		MeterText = this.transform.Find ("FriendScoreText").gameObject.GetComponent<Text> ();
		InfoText = this.transform.Find ("InfoText").gameObject.GetComponent<Text> ();
		mCanvasGroup = this.GetComponent<CanvasGroup> ();
		mCanvasGroup.alpha = 0;

		InfoText.text = "Target Fri.";

		CurrentY = this.transform.localPosition.y;
		TargetY = this.transform.localPosition.y + TargetIncY;
	}

	public void Update () {
		// Starts a new delayed pass each frame until no friend is ahead; each pass runs one step.
		if (IamFirst == false) {
			StartCoroutine (this.UpdateCoroutine ());
		} 
	}

	public IEnumerator UpdateCoroutine () {
		yield return new WaitForSeconds (0.05f);
		if (FacebookManager.Instance != null && FacebookManager.Instance.IsLoginned) {
			if (TargetUser == null && IamFirst == false) {
				this.FindTargetUser ();
				this.transform.localPosition = new Vector2 (this.transform.localPosition.x, this.transform.localPosition.y + TargetIncY);
				State = 1;
			}
			if (State == 1) {
				Vector2 __Pos = this.transform.localPosition;
				__Pos.y = Mathf.Lerp (__Pos.y, CurrentY, 0.1f);
				this.transform.localPosition = __Pos;
				mCanvasGroup.alpha = Mathf.Lerp (mCanvasGroup.alpha, 1, 0.1f);
				// The lerp closes only a tenth of the gap per pass, so a 3-unit margin ends the
				// slide.
				if (this.transform.localPosition.y < CurrentY + 3f) {
					State = 2;
				}
			} else if (State == 2) {
				if (GameGraph.Score < TargetUser.Score) {
					long __TempMeter = TargetUser.Score - GameGraph.Score;
					if (__TempMeter < 0) {
						__TempMeter = 0;
					}
					MeterText.text = __TempMeter.ToString ();
				} else {
					State = 3;
				}
			} else if (State == 3) {
				Vector2 __Pos = this.transform.localPosition;
				__Pos.y = Mathf.Lerp (__Pos.y, TargetY, 0.1f);
				this.transform.localPosition = __Pos;
				mCanvasGroup.alpha = Mathf.Lerp (mCanvasGroup.alpha, 0, 0.1f);
				if (this.transform.localPosition.y > TargetY - 3f) {
					TargetUser = null;
					State = State + 1;
				}
			}
		} 
	}

	public void FindTargetUser () {
		bool IPassed = false;
		// Walks the list from its last entry and stops at the first friend scoring above the
		// player.
		for (int x = FacebookManager.Instance.FBFriendList.Count - 1; x > -1; x--) {
			cFBUser __User = FacebookManager.Instance.FBFriendList [x];
			if (GameGraph.Score < __User.Score) {
				IPassed = true;
				TargetUser = __User;
				ProfileImage.sprite = Sprite.Create(TargetUser.ProfileImage, new Rect (0, 0, 128, 128), new Vector2 ());
				break;
			}
		}
		// With no friend ahead, IamFirst stops Update from starting further passes.
		if (IPassed == false) {
			IamFirst = true;
		}
	}
}
