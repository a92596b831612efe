/*
 * Runs the five consumable skill buttons. It shows each stored count and shows an add marker when
 * a count runs out. A press spends one use, stops time and spawns the skill's prefab. Counts live
 * in HeroManage.Instance.teemoSkillNum, wired to buttons through a fixed, non-sequential index
 * mapping. An empty skill opens the purchase table instead. Both of that table's callbacks route
 * to resume, which unpauses unless the game has finished and refreshes every count.
 */
using UnityEngine;
using UnityEngine.UI;

public class skill_timo_controller : MonoBehaviour {

	/// <summary>
	/// Set in Start. UIController and TopbarUIController call showPopupBuySkill and
	/// RefreshShowSkillTimo through it.
	/// </summary>
	public static skill_timo_controller instance;

	public GameObject prefab_skill_1;
	public GameObject prefab_skill_2;
	public GameObject prefab_skill_3;
	public GameObject prefab_skill_4;
	public GameObject prefab_skill_5;

	public Text text_skill_1, text_skill_2, text_skill_3, text_skill_4, text_skill_5;
	public GameObject[] Add_skill;

	public Text LevelText ;

	public GameObject skilltable ;
	public TeemoSkillTable skkk;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		
		RefreshShowSkillTimo();
		updateLevelText();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}


	void updateLevelText()
	{
		// Shows world and map as one-based numbers: world 0, map 4 gives "Map 1.5".
		LevelText.text = "LoL Defender  - Map " + (StUserMap.Instance.CurrentWorldLevel + 1).ToString() 
			+ "."+ (StUserMap.Instance.CurrentMapLevel + 1).ToString();
	}

	public void RefreshShowSkillTimo()
	{
		// Button 1 uses count index 4, button 2 uses 1, button 3 uses 3, button 4 uses 2 and
		// button 5 uses 0. Add_skill follows button order, with slot n-1 for button n.
		text_skill_1.text = HeroManage.Instance.teemoSkillNum[4].ToString();
		text_skill_2.text = HeroManage.Instance.teemoSkillNum[1].ToString();
		text_skill_3.text = HeroManage.Instance.teemoSkillNum[3].ToString();
		text_skill_4.text = HeroManage.Instance.teemoSkillNum[2].ToString();
		text_skill_5.text = HeroManage.Instance.teemoSkillNum[0].ToString();

		// Each marker is visible exactly when its count is zero or less.
		if(HeroManage.Instance.teemoSkillNum[4] > 0)
		{
			Add_skill[0].SetActive(false);
		}else{

			Add_skill[0].SetActive(true);		
		}

		
		if(HeroManage.Instance.teemoSkillNum[3] > 0)
		{
			Add_skill[2].SetActive(false);
		}else{
			
			Add_skill[2].SetActive(true);		
		}

		
		if(HeroManage.Instance.teemoSkillNum[2] > 0)
		{
			Add_skill[3].SetActive(false);
		}else{
			
			Add_skill[3].SetActive(true);		
		}


		if(HeroManage.Instance.teemoSkillNum[1] > 0)
		{
			Add_skill[1].SetActive(false);
		}else{
			
			Add_skill[1].SetActive(true);		
		}

		
		if(HeroManage.Instance.teemoSkillNum[0] > 0)
		{
			Add_skill[4].SetActive(false);
		}else{
			
			Add_skill[4].SetActive(true);		
		}
	}

	/// <summary>
	/// Adds one use of each of the five skills, one PlusTeemoSkill call per skill id.
	/// </summary>
	void AddTimoSkill()
	{
		HeroManage.Instance.PlusTeemoSkill(81001);
		HeroManage.Instance.PlusTeemoSkill(82001);
		HeroManage.Instance.PlusTeemoSkill(83001);
		HeroManage.Instance.PlusTeemoSkill(84001);
		HeroManage.Instance.PlusTeemoSkill(85001);
	}

	public void press_skill_1()// shroom
	{
		// With no uses left, the press becomes a shop request and nothing is spent.
		if(HeroManage.Instance.teemoSkillNum[4] <= 0){
			showPopupBuySkill();
			return;
		}
		
		// Pauses before spawning the prefab at the origin with z -50; this method does not resume
		// time.
		Time.timeScale = 0f;
		//hinh anh di chuyen
		Instantiate(prefab_skill_1, new Vector3(0, 0, -50), Quaternion.identity);
		//xoa di 1 skill
		HeroManage.Instance.UseTeemoSkill(85001);
		// The count is read again after UseTeemoSkill, so the label shows the value after use. The
		// marker appears when that use was the last.
		text_skill_1.text = HeroManage.Instance.teemoSkillNum[4].ToString();
		if(HeroManage.Instance.teemoSkillNum[4] <= 0)
		{
			Add_skill[0].SetActive(true);
		}
		
		SoundManager.instance.p_xiangjiaomei_skill();
		Debug.Log("skill_1");
	}

	public void press_skill_2()// super mushroom
	{

		// Same flow as press_skill_1, with skill id 82001, count index 1 and marker slot 1.
		if(HeroManage.Instance.teemoSkillNum[1] <=0){
			showPopupBuySkill();
			return;
		}
		
		Time.timeScale = 0f;
		//hinh anh di chuyen
		Instantiate(prefab_skill_2, new Vector3(0, 0, -50), Quaternion.identity);
		
		
		//xoa di 1 skill
		HeroManage.Instance.UseTeemoSkill(82001);
		text_skill_2.text = HeroManage.Instance.teemoSkillNum[1].ToString();
		if(HeroManage.Instance.teemoSkillNum[1] <= 0)
		{
			Add_skill[1].SetActive(true);
		}
		
		SoundManager.instance.p_xiangjiaomei_skill();
		Debug.Log("skill_2");
	}

	public void press_skill_3()// deathcap hat
	{

		// Same flow, with skill id 84001, count index 3 and marker slot 2.
		if(HeroManage.Instance.teemoSkillNum[3] <=0){
			showPopupBuySkill();
			return;
		}
		
		Time.timeScale = 0f;
		//hinh anh di chuyen
		Instantiate(prefab_skill_3, new Vector3(0, 0, -50), Quaternion.identity);
		
		
		//xoa di 1 skill
		HeroManage.Instance.UseTeemoSkill(84001);
		text_skill_3.text = HeroManage.Instance.teemoSkillNum[3].ToString();
		
		if(HeroManage.Instance.teemoSkillNum[3] <= 0)
		{
			Add_skill[2].SetActive(true);
		}
		
		
		SoundManager.instance.p_xiangjiaomei_skill();
		Debug.Log("skill_3");
	}

	public void press_skill_4()// chitchitmushroom
	{

		// Same flow, with skill id 83001, count index 2 and marker slot 3.
		if(HeroManage.Instance.teemoSkillNum[2] <=0 ){
			showPopupBuySkill();
			return;
		}
		
		Time.timeScale = 0f;
		
		//hinh anh di chuyen
		Instantiate(prefab_skill_4, new Vector3(0, 0, -50), Quaternion.identity);
		
		
		//xoa di 1 skill
		HeroManage.Instance.UseTeemoSkill(83001);
		text_skill_4.text = HeroManage.Instance.teemoSkillNum[2].ToString();
		
		if(HeroManage.Instance.teemoSkillNum[2] <= 0)
		{
			Add_skill[3].SetActive(true);
		}
		
		
		
		SoundManager.instance.p_xiangjiaomei_skill();
		Debug.Log("skill_4");
	}

	public void press_skill_5()// bussell
	{

		// Same flow, with skill id 81001, count index 0 and marker slot 4.
		if(HeroManage.Instance.teemoSkillNum[0] <= 0){
			showPopupBuySkill();
			return;
		}
		
		Time.timeScale = 0f;
		//hinh anh di chuyen
		Instantiate(prefab_skill_5, new Vector3(0, 0, -50), Quaternion.identity);
		
		
		//xoa di 1 skill
		HeroManage.Instance.UseTeemoSkill(81001);
		text_skill_5.text = HeroManage.Instance.teemoSkillNum[0].ToString();
		
		if(HeroManage.Instance.teemoSkillNum[0] <= 0)
		{
			Add_skill[4].SetActive(true);
		}
		
		
		
		SoundManager.instance.p_xiangjiaomei_skill();
		Debug.Log("skill_5");
	}

	public void showPopupBuySkill()
	{
		// Pauses through UIController so the banner shows. Every open rebinds both table callbacks
		// to resume, replacing any earlier delegates.
		SoundManager.instance.p_Button_Common();
		Debug.Log("show popup buy skill");
		UIController.instance.pauseGame();
		skkk.onClickClose = new TeemoSkillTable.ClickClose(resume);
		skkk.onCLickOk = new TeemoSkillTable.ClickOk (resume);
		skilltable.SetActive(true);
	}

	public void resume()
	{
		skilltable.SetActive(false);
		// Once the game has finished, timeScale stays as the end screens left it.
		if(GridController.instance.isFinishedGame == false)
		{
			UIController.instance.showGame();
		}
		
		//call shro hien so tien va so skill timo dang co
		UIController.instance.nuCoinFail.text = HeroManage.COIN.ToString();
		// Refreshing here picks up skills bought in the table; the fail panel's coin text was
		// updated just before.
		RefreshShowSkillTimo();
	}


}
