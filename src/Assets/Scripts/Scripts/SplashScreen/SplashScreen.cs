/*
 * Drives the splash scene. Once SplashScreenWaitTimeInSecond of real time has passed, it starts
 * loading the "StartScreen" scene asynchronously, only once, and stretches a progress bar to
 * match.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour
{   
	GameObject LoadingProgressBar;
	GameObject LoadingProgressBarContainer;
	RectTransform LoadingProgressBarRect;
	RectTransform LoadingProgressBarContainerRect;

	public float SplashScreenWaitTimeInSecond = 1.0f;

	public bool Started = false;
	public bool IsLoading = false;

	public float Progress = 0.0f;

	// Use this for initialization
	void Start () {
		
		LoadingProgressBar = FindObjectOfType<Canvas>().transform.Find("LoadingProgressContainer").Find("LoadingProgress").gameObject;
		LoadingProgressBarContainer = FindObjectOfType<Canvas>().transform.Find("LoadingProgressContainer").gameObject;

		LoadingProgressBarRect = LoadingProgressBar.GetComponent<RectTransform>();
		LoadingProgressBarContainerRect = LoadingProgressBarContainer.GetComponent<RectTransform>();

		// The bar sits at a fixed width of 200 until loading begins.
		Vector2 Temp = LoadingProgressBarRect.sizeDelta;
		Temp.x = 200.0f;
		LoadingProgressBarRect.sizeDelta = Temp;

		GameGraph.StartUp();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Time.unscaledTime counts from application start, not scene load, and ignores timeScale.
		// Started stops the coroutine from starting twice.
		if(Time.unscaledTime > SplashScreenWaitTimeInSecond && !Started)
		{
			Started = true;
			StartCoroutine (LoadLevelCoroutine());
		}
	}

	private IEnumerator LoadLevelCoroutine()
	{
		AsyncOperation _AsyncOperation = Application.LoadLevelAsync("StartScreen");
		_AsyncOperation.allowSceneActivation = true;

		IsLoading = true;

		while(!_AsyncOperation.isDone)
		{
			Progress = _AsyncOperation.progress;
		
			Vector2 Temp = LoadingProgressBarRect.sizeDelta;
			// Bar width is progress times the container width, for example 0.5 × 400 = 200.
			Temp.x = Progress * LoadingProgressBarContainerRect.sizeDelta.x;
			LoadingProgressBarRect.sizeDelta = Temp;

			// Updates once per physics step until isDone.
			yield return new WaitForFixedUpdate();
		}

		IsLoading = false;
	}
}
