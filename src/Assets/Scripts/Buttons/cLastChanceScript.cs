/*
 * Handles the end-panel buttons: a last-chance revive and a return to game over. When an ad is
 * ready, the revive waits for the ad to finish; otherwise it happens at once. Reviving sets
 * Time.timeScale back to 1, clears the dead flag, calls DestroyNow on every item in the shared
 * destroyable list and then empties it, sets LastChance true and LastChanceIsVisible false, and
 * hides the EndPanel under the first Canvas found.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class cLastChanceScript : MonoBehaviour {

	public void OnClickLastChance () {
        if (Advertisement.IsReady())
        {
            ShowAds();
        } else { 
            Time.timeScale = 1;
            cTouchControllers.Dead = false;
            for (int x = 0; x < cTouchControllers.DestroyableList.Count; x++)
            {
                cTouchControllers.DestroyableList[x].DestroyNow();
            }
            cTouchControllers.LastChance = true;
            cTouchControllers.LastChanceIsVisible = false;
            cTouchControllers.DestroyableList.Clear();
            GameObject.FindObjectOfType<Canvas>().transform.FindChild("EndPanel").gameObject.SetActive(false);
        }
	}

    private void ShowAds()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdsCallBackHandler;
        Advertisement.Show(null, options);
    }

    private void AdsCallBackHandler(ShowResult _Result)
    {
        // Only a finished ad revives; any other result leaves the end panel shown.
        switch (_Result)
        {
            case ShowResult.Finished:
                Time.timeScale = 1;
                cTouchControllers.Dead = false;
                for (int x = 0; x < cTouchControllers.DestroyableList.Count; x++)
                {
                    cTouchControllers.DestroyableList[x].DestroyNow();
                }
                cTouchControllers.LastChance = true;
                cTouchControllers.LastChanceIsVisible = false;
                cTouchControllers.DestroyableList.Clear();
                GameObject.FindObjectOfType<Canvas>().transform.FindChild("EndPanel").gameObject.SetActive(false);
                break;
        }
    }


    /// <summary>
    /// Going back ends the run through GameController.GameOver.
    /// </summary>
    public void OnClickGoBack () {
        GameController.GameOver();
	}
}
