/*
 * Handles the in-game top bar: pause and resume, the 1x/2x speed toggle, the options popup with
 * sound, restart, menu and shop, and a screenshot share. Its state lives in Time.timeScale itself,
 * where 0 means paused, while lastTimeScale remembers the speed to restore. isPausingByButton
 * records whether the pause button caused the pause, so closing the share popup keeps that pause.
 * Start publishes the static instance that UIController.showGame reads lastTimeScale from.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TopbarUIController : MonoBehaviour
{
	public static TopbarUIController instance;
	public	Image btn_playPause;
	public Image btn_speed;
	public GameObject popupOptions;
	public GameObject popupFacebook;
	public Sprite sp_Play;
	public Sprite sp_Pause;
	public Sprite sp_X1;
	public Sprite sp_X2;
	public Text text_Topbar;
	public Text txtMushroom;
	public Text wave;
	public Text soundText;

	public int speed = 1;
	public float lastTimeScale = 1f;
	public bool isPausingByButton ;


	// Use this for initialization
	void Start () {
		instance = this;
		speed = 1;
		popupOptions.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
		
	}


	public void press_PlayPause()
	{
		// Resuming restores lastTimeScale rather than 1, so a game paused at 2x comes back at 2x.
		// Pausing goes through UIController.pauseGame, which sets timeScale to 0 and shows the
		// banner.
		if (Time.timeScale == 0f) {
			Time.timeScale = lastTimeScale;
			btn_playPause.sprite = sp_Play;
			UIController.instance.hideAds();
			isPausingByButton = false;
		}else
		if (Time.timeScale != 0f) {
			btn_playPause.sprite = sp_Pause;
			UIController.instance.pauseGame();
			isPausingByButton = true;
		}
		SoundManager.instance.p_Button_Common();
	}

	public void press_Speed()
	{
		// Only exact values 1 and 2 are toggled. While paused (0) neither branch runs, so speed
		// cannot change and only the click sound plays.
		if (Time.timeScale == 1f) {
			lastTimeScale = 2f;
			Time.timeScale = 2f;
			btn_speed.sprite = sp_X2;
			UIController.instance.hideAds();
		}else
		if (Time.timeScale == 2f) {
			lastTimeScale = 1f;
			Time.timeScale = 1f;
			UIController.instance.hideAds();
			btn_speed.sprite = sp_X1;
		}
		SoundManager.instance.p_Button_Common();
	}

	public void press_Options()
	{
		if (!popupOptions.activeSelf)
		{
			popupOptions.SetActive(true);
			// Pausing through press_PlayPause keeps the button sprite and isPausingByButton
			// consistent; a game that is already paused is left as it is.
			if (Time.timeScale != 0f)
			{
				press_PlayPause();
			}
			refreshSoundBtn();
		}
		SoundManager.instance.p_Button_Common();
	}
	/// <summary>
	/// Sets both sprites from the current timeScale; any value other than 0, 1 or 2 leaves them
	/// unchanged.
	/// </summary>
	public void refreshButton()
	{
		if (Time.timeScale == 0f) {
			btn_speed.sprite = sp_X1;
			btn_playPause.sprite = sp_Pause;
		}
		if (Time.timeScale == 1f) {
			btn_speed.sprite = sp_X1;
			btn_playPause.sprite = sp_Play;
		}
		if (Time.timeScale == 2f) {
			btn_speed.sprite = sp_X2;
			btn_playPause.sprite = sp_Play;
		}
	}

	public void press_Sound()
	{
		// The label shows the state after the toggle, which is the opposite of the one just read
		// from GS.isSoundOn.
		if (GS.isSoundOn == true) {
			soundText.text = "Sound: Off";
			SoundManager.instance.setSoundOff();
		} else {
			soundText.text = "Sound: On";
			SoundManager.instance.setSoundOn();
		}
	}

	public void refreshSoundBtn()
	{
		if (GS.isSoundOn == true) {
			soundText.text = "Sound: On";
		} else {
			soundText.text = "Sound: Off";
		}
	}
		




	public void press_popupOptions_Resume()
	{
		popupOptions.SetActive(false);
		// Unpauses only if the game is paused, again through press_PlayPause.
		if (Time.timeScale == 0f)
		{
			press_PlayPause();
		}
		SoundManager.instance.p_Button_Common();
	}

	public void press_popupOptions_ResumeFacebook()
	{
		popupFacebook.SetActive(false);
		// If the pause button paused the game, closing the share popup keeps timeScale at 0.
		if (!isPausingByButton) {	
			Time.timeScale = lastTimeScale;
		}
		SoundManager.instance.p_Button_Common();
	}
	public void press_popupOptions_ReStart()
	{
		
		popupOptions.SetActive(false);
		UIController.instance.showGame();
		SoundManager.instance.p_Button_Common();
		UIController.instance.setGGAnalyst("Restart");
		// showGame restores timeScale and hides the banner before the scene reloads.
		UIController.instance.checkShowFullAds();
		Application.LoadLevel ("Gameplay2");
		
	}
	public void press_popupOptions_GoToMenu()
	{
		
		popupOptions.SetActive(false);
		Time.timeScale = 1f;
		SoundManager.instance.p_Button_Common();
		UIController.instance.setGGAnalyst("OutMenu");
		Application.LoadLevel ("SelectIndex");
	}
	public void press_popupOptions_GoToShop()
	{
		
		popupOptions.SetActive(false);
		SoundManager.instance.p_Button_Common();
		Debug.Log("Go to Shop");
		skill_timo_controller.instance.showPopupBuySkill();

	}


	//share facebook


	public void shareClick()
	{
		// Time stops before the capture. ReadPixels needs a fully rendered frame, so the coroutine
		// waits for the end of the frame.
		Time.timeScale = 0f;
		UIController.instance.hideAds();
		StartCoroutine(TakeScreenshot());
	}

	IEnumerator TakeScreenshot()
	{
		
		yield return new WaitForEndOfFrame();

		// A full-screen RGB24 texture without mipmaps. Apply commits the read pixels before the
		// texture goes to the share call.
		Texture2D snap = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		snap.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		snap.Apply();
		
		after_press_Share();
		
		UM_ShareUtility.FacebookShare("Nội dung cần share", snap);
	}


	void after_press_Share()
	{
		if (!popupFacebook.activeSelf) {
			popupFacebook.SetActive(true);
		}
		SoundManager.instance.p_Button_Common();
	 
	}
}
