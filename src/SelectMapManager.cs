/*
 * Builds the level buttons for the current world from StUserMap and then guides the player from a
 * level to a hero table, then a skill table, before loading the gameplay scene. A level click
 * counts only for an open level; it stores the level in StUserMap and opens the hero table. Both
 * tables report back through callbacks set in Awake. Players who are not premium also get a banner
 * ad at the bottom.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using StartApp;

public class SelectMapManager : MonoBehaviour
{
    public static SelectMapManager Instance;

    public GameObject oBtnLevelPrefab;
    public float distanceX;
    public float distanceY;


    public GameObject HeroTable;
    public ShopScript shopScript;
    public GameObject TeemoSkillTable;
    public TeemoSkillTable TeemoSkillScript;
    
	List<GameObject> lstBtnLevel = new List<GameObject> ();

    public Text txtText;

    public Sprite spriteButtonUnLocked;
    public Sprite spriteButtonLocked;
    public Sprite spriteButtonCurrent;

    public Sprite star1;
    public Sprite star2;
    public Sprite star3;

    void Awake()
    {
        // The callbacks are set in Awake so they exist before any Start runs and before either
        // table can be confirmed or closed.
        shopScript.onClickClose = OnClickCloseHeroTabel;
        shopScript.onCLickOk = OnClickOkHeroTable;

        TeemoSkillScript.onClickClose = OnClickCloseTeemoSkill;
        TeemoSkillScript.onCLickOk = OnClickOkTeemoSkill;
    }

    // Use this for initialization
    void Start()
    {
        Instance = this;
        GenerateSelectMap();

        if(!GS.isPremium){
            StartAppWrapper.init();
            StartAppWrapper.loadAd();
            StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, StartAppWrapper.BannerPosition.BOTTOM);
        }

    }

    void Update()
    {
        if (Input.GetKeyDown (KeyCode.Escape))
        {
            Application.LoadLevel("SelectWorld");
        }
    }

    public void GenerateSelectMap()
    {
        // Reads the levels of the currently selected world and makes one button per level; the
        // list of buttons is replaced on each call.
        StUserMapLevel[] lstUserMapLevel = StUserMap.Instance.GetListStUserMapLevels(StUserMap.Instance.CurrentWorldLevel);
        int nListLevel = lstUserMapLevel.Length;
		lstBtnLevel = new List<GameObject>();
        for (int i = 0; i < nListLevel; i++)
        {
            if (oBtnLevelPrefab != null)
            {
                GameObject goBtnLevel = Instantiate(oBtnLevelPrefab) as GameObject;
                goBtnLevel.name = "BtnLevel";
                goBtnLevel.transform.SetParent(transform);

				// Five columns centred on x = 0 and rows by integer division stepping down from
				// 1.5 rows above centre, plus 30; e.g. i = 7 gives column 2, so x = 0, and row 1,
				// so y = 0.5 * distanceY + 30.
				goBtnLevel.transform.localPosition = new Vector3(i % 5 * distanceX - 2 * distanceX, -(i / 5) * distanceY + 1.5f * distanceY + 30, 0);

                goBtnLevel.transform.localScale = Vector3.one;
                goBtnLevel.transform.localEulerAngles = Vector3.zero;
                
				SelectMapBtn goScriptSelectMapBtn = goBtnLevel.GetComponent<SelectMapBtn>();

                StUserMapLevel userMapLevel = lstUserMapLevel[i];
				// The button gets the three state sprites, the three star sprites, the saved
				// ranking and its zero-based index i as the level id.
				goScriptSelectMapBtn.Init (spriteButtonUnLocked, spriteButtonLocked, spriteButtonCurrent, star1,star2,star3, userMapLevel.Ranking, i);

                lstBtnLevel.Add(goBtnLevel);
            }
        }
    }

    public void GenerateRock()
    {
        if (lstBtnLevel != null && lstBtnLevel.Count > 1)
        {
            Vector3 stPositionTemp1 = lstBtnLevel[0].transform.position;
            Vector3 stPositionTemp2 = lstBtnLevel[1].transform.position;
            float fDistanceX = stPositionTemp2.x - stPositionTemp1.x;
            float fDistanceY = stPositionTemp2.y - stPositionTemp1.y;
        }

    }



    public void SelectMapBtnClick(int idLevel)
    {
        // This is a count of passed worlds, not the highest passed id.
        int idMapWordMax = StUserMap.Instance.getMaxPassedMapWordId();

		// Every level is open in a world whose id is below that count; otherwise the level must
		// not be above the highest passed level of the world at that count. Short-circuiting means
		// that index is not read when every world is passed and the current world id is valid.
		if (StUserMap.Instance.CurrentWorldLevel < idMapWordMax 
            || idLevel <= StUserMap.Instance.getMaxPassedMapLevelId(idMapWordMax))
        {
            SoundManager.instance.p_Button_Common();
			StUserMap.Instance.CurrentMapLevel = idLevel;
            HeroTable.SetActive(true);
        }
    }

	public void OnClickBack()
    {
        SoundManager.instance.p_Button_Common();
		Application.LoadLevel("SelectWorld");
    }

    public void OnClickOkHeroTable()
    {
        // The skill table opens only when the hero list is not empty.
        if (HeroManage.Instance.heroList.Count > 0)
        {
            SoundManager.instance.p_Button_Common();
            TeemoSkillTable.SetActive(true);
        }
    }

    public void OnClickCloseHeroTabel()
    {
        SoundManager.instance.p_Button_Common();
        HeroTable.SetActive(false);
    }

    public void OnClickOkTeemoSkill()
    {
        if (CoinMaket.mInstance != null)
        {
            // Detaches the coin market's handlers from the Unibiller events before the scene
            // changes, so those events no longer call into that instance.
            Unibiller.onBillerReady -= CoinMaket.mInstance.onBillerReady;
            Unibiller.onTransactionsRestored -= CoinMaket.mInstance.onTransactionsRestored;
            Unibiller.onPurchaseCancelled -= CoinMaket.mInstance.onCancelled;
            Unibiller.onPurchaseFailed -= CoinMaket.mInstance.onFailed;
            Unibiller.onPurchaseCompleteEvent -= CoinMaket.mInstance.onPurchased;

            Unibiller.onPurchaseDeferred -= CoinMaket.mInstance.onDeferred;
        }
        SoundManager.instance.p_Button_Common();
        Application.LoadLevel("Gameplay2");
    }

    public void OnClickCloseTeemoSkill()
    {
        SoundManager.instance.p_Button_Common();
        TeemoSkillTable.SetActive(false);
    }
}
