/*
 * Runs the gameplay HUD and the end-of-level flow: wave and mushroom counters, win and fail panels
 * with stars, gift icons and coin rewards, the rate prompt, ads and screen-hit analytics. Awake
 * publishes the static instance and prepares ads; Start classifies the hero lineup and sends the
 * first analytics hit. pauseGame sets timeScale to 0 and shows the banner. showGame restores
 * TopbarUIController's lastTimeScale and hides the banner. Full-screen ads go through
 * checkShowFullAds, which allows one per 120 seconds of real time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleAnalytics;

public class UIController : MonoBehaviour
{
	public static UIController instance;
	public GameObject panelStart;

	public Text txtMushroom;
	public Text wave;
	public Text txtTeemo;

	public RectTransform panelWin;
	public RectTransform panelFail;
	public RectTransform giftIconSprite;
	public GameObject[]  iconStar;
	public GameObject panelRate;

	private bool typeHeroList;

	private string heroUsing=string.Empty;
	private int numap=0;
	private int currentWave = 0;


	//for aixi
	public GameObject panelAixiGift;
	
	public Text nuGiftCoinWin;
	public Text nuCoinFail;
	public Text nuGiftCoinFail;

	// Use this for initialization
	void Start()
	{
		GetTypeHeroList();
		numap = StUserMap.Instance.CurrentMapLevel + 1;
		setGGAnalyst ("Start");
		Time.timeScale = 1f;
	}

	void Awake()
	{
		instance = this;
		panelStart.SetActive(true);
		loadAds();
		hideAds();
	}

	//------------------------
	//show ads
	void loadAds()
	{
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		// The listener is registered before the rewarded video loads, so completion callbacks
		// reach VideoListenerImplementation.
		StartApp.StartAppWrapper.VideoListener myVideoListener = new VideoListenerImplementation();
		StartApp.StartAppWrapper.setVideoListener(myVideoListener);
		StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
		
	}
	public class VideoListenerImplementation : StartApp.StartAppWrapper.VideoListener
	{
		public void onVideoCompleted()
		{
			PopupAlert.createPopUpOK
				(
					"Rewarded Video Ads",
					"You have received 2 coins",
					UIController.instance.panelWin.transform.parent
				);
			// Adds two coins, then refreshes the fail panel's coin text, the only readout this
			// listener updates.
			HeroManage.COIN ++;
			HeroManage.COIN ++;
			
			UIController.instance.nuCoinFail.text = HeroManage.COIN.ToString();
		}
	}


	public void showAds()
	{
		// Premium users get the banner removed instead of added.
		if (GS.isPremium)
		{
			hideAds();
		}
		else
		{
			StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.AUTOMATIC, StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		}
	}

	public void hideAds()
	{
		StartApp.StartAppWrapper.removeBanner();
	}
	//-----------------------

	public void setTextStage(int current, int max)
	{
		currentWave = current;

		// Pads each side to two digits: setTextStage(3, 12) shows "03/12", while values of 10 or
		// more are written as they are.
		wave.text = ((current < 10)? "0" : "") + current.ToString() + "/" + ((max < 10)? "0" : "")
		+ max.ToString();
	}

	public void setMushroom(int num)
	{
		txtMushroom.text = num.ToString();
	}

	public void ShowWinPopup (int star, int nuCoins, bool showAixiGift)
	{
		SoundManager.instance.pause_BGM_Battle();
		SoundManager.instance.p_bravo2();
		showAds ();
		setGGAnalyst ("Win");
		// Map progress advances as soon as the win popup opens, whatever the player presses next.
		StUserMap.Instance.NextLevel();
		showStar(star);
		showGift();
		showGiftCoinsWin(nuCoins);
		panelWin.gameObject.SetActive ( true );

		// Invoke finds methods by name, so these strings must match IEshowPanelAixiGift and
		// IEshowPanelRate. The gift panel appears after 2 s and the rate panel after 3 s.
		if (showAixiGift) {
			Invoke ("IEshowPanelAixiGift", 2f);
		}
		
		// Once the player has rated, the rate panel stays hidden and a full-screen ad may appear
		// instead.
		if (StUserInfo.IsShowRateGame ) {
			panelRate.SetActive(false);
			checkShowFullAds();
		} else {

			Invoke ("IEshowPanelRate", 3f);
		}
		
		skill_timo_controller.instance.RefreshShowSkillTimo();
	}

	void IEshowPanelAixiGift()
	{

		panelAixiGift.SetActive(true);
		
	}

	public void pressClosePanelAixiGift()
	{
		
		
		panelAixiGift.SetActive(false);
	}

	void IEshowPanelRate()
	{
		panelRate.SetActive(true);
	}

	private void showGiftCoinsWin(int nuCoins)
	{
		// A negative count hides the line and grants nothing. Zero still shows "+0 coin", since
		// the singular form covers 0 and 1.
		if(nuCoins >= 0)
		{
			nuGiftCoinWin.gameObject.SetActive(true);
			if(nuCoins > 1)
				nuGiftCoinWin.text = "Gift coin Win (more stars): +" + nuCoins.ToString() + " coins";
			else
				nuGiftCoinWin.text = "Gift coin Win (more stars): +" + nuCoins.ToString() + " coin";
			
			HeroManage.COIN += nuCoins;
		}
		else
		{
			nuGiftCoinWin.gameObject.SetActive(false);
		}
					
	}

	public void ShowFailPopup (int nuCoins)
	{
		
		SoundManager.instance.pause_BGM_Battle();
		pauseGame();
		
		// Tags the hit with the last wave passed to setTextStage, e.g. Fail_7.
		setGGAnalyst ("Fail_" + currentWave.ToString());
		checkShowFullAds();
		showGiftCoinsFail(nuCoins);
		panelFail.gameObject.SetActive ( true );
	}

	private void showGiftCoinsFail(int nuCoins)
	{
		if(nuCoins >= 0)
		{
			nuGiftCoinFail.gameObject.SetActive(true);
			nuGiftCoinFail.text = "Gift coin ( >50% number waves): +" + nuCoins.ToString() + " coin";
			
			HeroManage.COIN += nuCoins;
		}
		else
		{
			nuGiftCoinFail.gameObject.SetActive(false);
		}
		
		// The fail panel shows the updated total even when no gift is given.
		nuCoinFail.text = HeroManage.COIN.ToString();
		
	}

	public void pressNextMap()
	{
		// Detaches the coin shop's handlers from the static purchase events before the scene
		// changes.
		if(CoinMaket.mInstance)
		{
			Unibiller.onBillerReady 				-= 			CoinMaket.mInstance.onBillerReady;
			Unibiller.onTransactionsRestored 		-= 		CoinMaket.mInstance.onTransactionsRestored;
			Unibiller.onPurchaseCancelled 			-= 			CoinMaket.mInstance.onCancelled;
			Unibiller.onPurchaseFailed 				-= 			CoinMaket.mInstance.onFailed;
			Unibiller.onPurchaseCompleteEvent       -=		CoinMaket.mInstance.onPurchased; 
			Unibiller.onPurchaseDeferred 			-=			CoinMaket.mInstance.onDeferred; 
		}
		
		Time.timeScale = 1f;
		SoundManager.instance.p_Button_Common();

		// World index 2 returns to world selection; any other world reloads gameplay.
		if (StUserMap.Instance.CurrentWorldLevel == 2) {
			Application.LoadLevel("SelectWorld");
			return;
		}
		Application.LoadLevel("Gameplay2");
	}

	public void PressShopFail()
	{
		skill_timo_controller.instance.showPopupBuySkill();
	}

	public void pressCloseWin()
	{
		SoundManager.instance.p_Button_Common();
		Application.LoadLevel("SelectIndex");
	}

	public void showGift()
	{
		int numgifts = GridController.instance.listGift.Count;
		// Icons sit 80 units apart around the centre. With 3 gifts, startPosx is -80, giving x
		// values of -80, 0 and 80, all at y -96.
		int startPosx = -40 * (numgifts - 1);
		for (int i = 0; i < numgifts; i++) {
			RectTransform gift= Instantiate(giftIconSprite, transform.position, transform.rotation) as RectTransform;
			gift.SetParent(panelWin.transform);
			gift.localScale = Vector3.one;
			gift.anchoredPosition = new Vector3(startPosx + (80 * i), -96, 0);
			gift.name = "zzGift" + GridController.instance.listGift[i].id;
			Image spriteGift = gift.gameObject.GetComponent<Image >();
			spriteGift.sprite = GridController.instance.listGift[i].sprite;
		}
	}

	public void showStar(int nustar)
	{
		for (int i = 0; i < nustar; i++) {
			// Star i appears after i*0.6 s, so three stars show at 0, 0.6 and 1.2 s. nustar must
			// not exceed the length of iconStar.
			StartCoroutine(activeStar(i * 0.6f, i));
		}
	}

	IEnumerator activeStar(float sec, int i)
	{
		yield return new WaitForSeconds(sec);
		iconStar[i].SetActive(true);
	}

	public void pauseGame()
	{
		Time.timeScale = 0;
		showAds();
	}

	public void showGame()
	{
		Time.timeScale = TopbarUIController.instance.lastTimeScale;
		hideAds();
	}

	//ads FullScreen
	public void checkShowFullAds()
	{
		// Real time keeps pauses and 2x speed from affecting the 120-second gap. The timestamp is
		// stored even when premium suppresses the ad.
		if(Time.realtimeSinceStartup - GS.lastTimeFullAds >= 120f)
		{
			GS.lastTimeFullAds = Time.realtimeSinceStartup;
			showFullAds();
		}
	}
	void showFullAds()
	{
		if (GS.isPremium)
			return;
		
		// Either way the ad is shown. Half the time the next preload is a normal ad, otherwise a
		// rewarded video.
		if (Random.value < 0.5f) {
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd ();
		} else {
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd (StartApp.StartAppWrapper.AdMode.REWARDED_VIDEO);
		}
		
	}

	public void createPopupVideoAdsReword()
	{
	}
	public void setGGAnalyst(string noteSt)
	{	
		if (typeHeroList) {
			noteSt+= "_small";
		} else {
			noteSt+= "_BIG";
		}
		// For world 0 and map level 2 on a small lineup, a "Win" note becomes
		// DT2_Win_small_L_1_03.
		string plat = "_L_"+(StUserMap.Instance.CurrentWorldLevel+1).ToString()+ "_" +((numap <10)?"0":"")+ numap; 
		string sendSt = "DT2" + "_" + noteSt + plat;

		if (Application.isEditor) {
			Debug.Log (sendSt);
		} else {
			GoogleAnalytics.Client.SendScreenHit(sendSt);
		}
	}

	void GetTypeHeroList()
	{
		int numHero = HeroManage.Instance.heroList.Count;

		// typeHeroList is true only when the lineup is exactly one of 40011 or 40021, or exactly
		// those two.
		if (numHero == 1 && (HeroManage.Instance.heroList.Contains (40011) || HeroManage.Instance.heroList.Contains (40021)) || numHero == 2 && HeroManage.Instance.heroList.Contains (40011) && HeroManage.Instance.heroList.Contains (40021)) {
			typeHeroList = true;
		} else {
			typeHeroList = false;
			int[] herolist = new int[numHero];
			for (int i = 0; i < numHero; i++) {
				// Otherwise the last two digits of each id are sorted ascending and concatenated
				// without padding. For example, 30012 and 30005 give "512".
				herolist [i] = HeroManage.Instance.heroList [i] % 100;
			}
			int temp = 0;
			for(int i = 0; i < numHero; i++) {
				for(int j = i+1; j < numHero; j++) {
					if(herolist[i] > herolist[j]) {
						temp = herolist[i];
						herolist[i] = herolist[j];
						herolist[j] = temp;
					}
				}
			}
			heroUsing = string.Empty;
			for (int i = 0; i < numHero; i++) {
				heroUsing += herolist [i].ToString ();
			}
		}
	}

}
