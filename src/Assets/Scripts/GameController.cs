/*
 * Drives the match UI and time flow. Finish shows the winner label and freezes time, Lose shows
 * the loss panel, and Pause toggles between frozen and running time along with the pause widgets.
 * Menu and Replay restore normal time before loading a scene. An interstitial from the ShowAd
 * component on the same object is requested on pausing, on losing and on leaving to the menu.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameController : MonoBehaviour {

	[Header("Labels")]
	[Space(5)]
	public Text youWinText;
	public Text    pauseText;
	public Text youLoseText;

	[Space(5)]
	[Header("Buttons")]
	public GameObject ReplayButton;
	public GameObject MenuButton;
	public GameObject PausePanel;
	public GameObject BackButton;
	public GameObject PauseButton;
	[Space(5)]
	[Header("Others")] 

	private ShowAd AdHelper; 

	void Awake () 
	{
		AdHelper = GetComponent<ShowAd>();
	}

	// Update is called once per frame
	void Update () 
	{

	}



	public void ShowRVideo()
	{
		bool result = AdHelper.PlayUnityVideoAd();
		Debug.Log("RewardedVideo is show:" + result);

		if(result)
		{
			Pause();
		}
	}

	public void Finish(string text)
	{
		youWinText.enabled = true;
		youWinText.text = text;
		ReplayButton.SetActive (true);
		MenuButton.SetActive (true);
		Time.timeScale = 0f;
	}

	public void Pause()
	{
		// A time scale of zero counts as paused, so a call after Finish or Lose also resumes time
		// and hides the buttons.
		if(Time.timeScale == 0)
		{
			Time.timeScale = 1;
			PausePanel.SetActive(false);
			pauseText.enabled = false;
			ReplayButton.SetActive (false);
			MenuButton.SetActive (false);
			BackButton.SetActive(false);
			PauseButton.SetActive(true);
		}
		else
		{
			Time.timeScale = 0;
			PausePanel.SetActive(true);
			pauseText.enabled = true;
			ReplayButton.SetActive (true);
			MenuButton.SetActive (true);
			BackButton.SetActive(true);
			PauseButton.SetActive(false);
			AdHelper.ShowUnityInterstitial();
		}
	}

	public void Lose()
	{
		PausePanel.SetActive(true);
		youLoseText.enabled = true;
		ReplayButton.SetActive (true);
		MenuButton.SetActive (true);
		Time.timeScale = 0f;
		AdHelper.ShowUnityInterstitial();
	}

	public void Menu()
	{
		Time.timeScale = 1f;
		Application.LoadLevel ("Menu");
		AdHelper.ShowUnityInterstitial();
	}

	public void Replay()
	{
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);

	}
}
