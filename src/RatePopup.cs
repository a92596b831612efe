/*
 * Button handlers for a rating popup. Rating records that the prompt was answered and opens the
 * link; closing may offer a full-screen ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour {

	public Button RateButton;
	public Button RemindButton;
	public Button CloseButton;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Rate(){

		StUserInfo.IsShowRateGame = true;
		Application.OpenURL(GS.linkRate);
		this.gameObject.SetActive (false);
		
	}


	public void Close(){
		// About one close in four asks UIController for a full-screen ad, which its 120-second
		// throttle may still refuse.
		if (Random.value <= 0.25f)
		{
			UIController.instance.checkShowFullAds();
			
			
		}
		this.gameObject.SetActive (false);
		

	}

	void oncompleteItween(){
		
	}
}
