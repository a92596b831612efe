using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public 	class 	GridController 	: 	MonoBehaviour 	
{

 	public GridItemModel[,] data 	= 	new GridItemModel[Map.COLUMN, Map.ROW - 1];		
 	public GridItemModel    atkTarget;
 	public GameObject 		gridButtonPref;
	public RectTransform 	addHeroPanel;
	public RectTransform    upgradeHeroPanel;
	public RectTransform    selectedItem;
	public RectTransform    heroButton;
	public RectTransform    upgradeBtn;
	public RectTransform    sellBtn;
	public RectTransform    maxBtn;
	public RectTransform 	infoBtn;
	public GameObject       popupHeroInfo;
	public Text             sellPrice;
	public Dictionary<int, Hero> mapHeroInMap 	= 	new Dictionary<int,Hero>();
	public Dictionary<int, GameObject> mapHeroObj = new Dictionary<int, GameObject>();
	public Dictionary<int, GameObject> monsterCache = new Dictionary<int, GameObject>();
	public List<MonsterModel>	monsterList 	= 	new List<MonsterModel>();
	public List<HeroModel>	heroList 	= 	new List<HeroModel>();

	public static	GridController	instance;
	public bool isinAWave = false;
	public int x=0;
	public int y=0;

	int currentWave				=   1;			 //wave hien tai
	public int totalWave;
	int levelId					= 	100101;

	GameObject[] effectGenMonster;
	GameObject[] lightStartPlace;
	public List<GiftModel> listGift;
	public int currentMushroom;
	public int CurrentMushroom{
		get{ return currentMushroom;}
		set{
			currentMushroom = value;
			UIController.instance.setMushroom(currentMushroom);
		}
	}
	List<int> buildCostHeroList 	= 	new List<int>();
	List<Image> buildGOHeroList = new List<Image>();

	public bool isFinishedGame = false;

	public int teemoHP;

	MapLevel mapLevel;
	public float difficult;
	public List<List<Vector2>> listPath;
	public List<MonsterWaveThisPath> listThisWaveThisPath;

	private RaycastHit2D hit;


	bool isSetGenNextWave = false;
	bool isAixiGiftGiven = false;

	void Awake(){
		instance = this; 

		levelId = StUserMap.Instance.IDMoi();
		totalWave = MonsterWaveData.Instance.getNumberWaveLevel (levelId);
		listGift = new List<GiftModel>();

		Debug.Log ("levelId = " + levelId);
	}

	public void GenData(){

		for (int i = 0; i < Map.COLUMN; i++)
		{
			for (int j = 0; j < Map.ROW - 1; j++)
			{
				if(data[i,j] == null)
				data[i,j] = new GridItemModel(0, null, GridItemModel.Type.NONE);
			}
		}

		loadSelectedHeros ();
		addHeroPanel.gameObject.SetActive (false);

		mapLevel = MapLevelData.Instance.getMapLevelById (levelId);
		CurrentMushroom = mapLevel.startMushuroom;
		listPath = Map.I.ListOfListPath;

		setMonsterStartObjects ();

		teemoHP = mapLevel.teemoHp;
		GamePlayController.instance.TimoHP.GetComponent<HPTimo> ().setText (teemoHP);

		UIController.instance.setTextStage (currentWave, totalWave);
		UIController.instance.setMushroom (CurrentMushroom);

		StartCoroutine (GenWave ());
	}



	void Update(){
		if (isFinishedGame)
			return;
		if (Input.GetKeyDown (KeyCode.W)) {
			winLevel ();
		}


		///check if can upgrade Hero
		if(upgradeHeroPanel.gameObject.activeSelf && upgradeBtn.gameObject.activeSelf){
			if(CurrentMushroom < mapHeroInMap[data[x,y].id + 1].buildCost && upgradeBtn.GetComponent<Image>().color != Color.gray){
				upgradeBtn.GetComponent<Image>().color = Color.gray;
			}
			else if(CurrentMushroom >= mapHeroInMap[data[x,y].id + 1].buildCost && upgradeBtn.GetComponent<Image>().color != Color.white){
				upgradeBtn.GetComponent<Image>().color = Color.white;
			}
		}

		///check if can add Hero
		if (addHeroPanel.gameObject.activeSelf) {
			for(int i = 0;i <  HeroManage.Instance.heroList.Count ;i++){
				if(CurrentMushroom < buildCostHeroList[i] && buildGOHeroList[i].color != Color.gray){
					buildGOHeroList[i].color = Color.gray;
				}
				else if(CurrentMushroom >= buildCostHeroList[i] && buildGOHeroList[i].color != Color.white){
					buildGOHeroList[i].color = Color.white;
				} 
			}
		}
	}

	private void loadSelectedHeros(){
		int numberSelectedHeros = HeroManage.Instance.heroList.Count;
		addHeroPanel.sizeDelta = new Vector2(numberSelectedHeros * 80 + 10, 105);
		Debug.Log ("numberSelectedHeros = " + numberSelectedHeros);
		float delta = 80f * (numberSelectedHeros - 1) / 2;
		for(int i = 0; i < numberSelectedHeros; i++){
			int idHero = HeroManage.Instance.heroList[i];

			mapHeroInMap.Add(idHero, HeroData.Instance.getHeroById(idHero));
			mapHeroObj.Add(idHero, Resources.Load("Map/MapItem/Hero/" + idHero) as GameObject);

			mapHeroInMap.Add(idHero + 1, HeroData.Instance.getHeroById(idHero + 1));
			mapHeroObj.Add(idHero + 1, Resources.Load("Map/MapItem/Hero/" + (idHero + 1)) as GameObject);

			mapHeroInMap.Add(idHero + 2, HeroData.Instance.getHeroById(idHero + 2));
			mapHeroObj.Add(idHero + 2, Resources.Load("Map/MapItem/Hero/" + (idHero + 2)) as GameObject);

			RectTransform newHeroButton = (RectTransform)Instantiate(heroButton, transform.position, transform.rotation);
			newHeroButton.SetParent(addHeroPanel.transform);
			newHeroButton.localScale = Vector3.one;
			newHeroButton.anchoredPosition = new Vector3 (-delta + 80f * i, 10, 0f);
			newHeroButton.name = "heroBtn" + idHero;

			var childAsset = newHeroButton.gameObject.GetComponent<Image>();
			childAsset.sprite = Resources.Load<Sprite>("avartar/" + idHero);

			newHeroButton.FindChild("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("Effects/world_effect/price_box");

			var btn = newHeroButton.GetComponent<Button>();
			btn.onClick.AddListener(() => {handleButtonHero(idHero);});
			var btnText = newHeroButton.FindChild("Text").gameObject.GetComponent<Text>();
			Debug.Log ("heroBtn " +newHeroButton.childCount);
			btnText.text = mapHeroInMap[idHero].buildCost.ToString();
		}
	}

	void setMonsterStartObjects(){
		int numPath = listPath.Count;
		effectGenMonster = new GameObject[numPath];
		lightStartPlace = new GameObject[numPath];
		for (int i = 0; i < numPath; i++){
			effectGenMonster[i] = Instantiate(GamePlayController.instance.genMonster, transform.position, Quaternion.identity) as GameObject;
			effectGenMonster [i].SetActive (false);

			int y2 = (int)listPath [i] [0].y;
			int x2 = (int)listPath [i] [0].x;

			Vector3 posEdge = new Vector3 (Map.POS_CENTER [Map.ROW - y2 - 2] [x2].x, Map.POS_CENTER [Map.ROW - y2 - 2] [x2].y, -y2 - 0.1f);
			Instantiate(GamePlayController.instance.tableStartPlaceMonster, posEdge, Quaternion.identity);
			posEdge.y += 15f;
			lightStartPlace [i] = Instantiate (GamePlayController.instance.lightStartPlaceMonster, posEdge, Quaternion.identity) as GameObject;
			posEdge.y -= 7f;
			posEdge.z -= 0.1f;
			if(Map.I.numTeemo == 0){
				GamePlayController.instance.TimoHP.transform.position = posEdge;
			}
		}
	}

	IEnumerator GenWave(){
		if (listThisWaveThisPath == null) {
			listThisWaveThisPath = new List<MonsterWaveThisPath>();
		}
		if(listThisWaveThisPath.Count > 0){
			listThisWaveThisPath.Clear ();
		}
		for(int i = 0; i < listPath.Count; i++){			
			if(MonsterWaveData.Instance.isExistNextWaveThisPath(levelId, currentWave, (i+1))){
				lightStartPlace [i].SetActive (true);
			}else{
				lightStartPlace [i].SetActive (false);
			}
		}  
		isinAWave = false;
		yield return new WaitForSeconds (5);
		isSetGenNextWave = false;		
		isinAWave = true;
		UIController.instance.setTextStage (currentWave, totalWave);
		for(int i = 0; i < listPath.Count ; i++){
			listThisWaveThisPath.Add(new MonsterWaveThisPath());
			StartCoroutine(GenWavePathNum(i+1));
		}
	}

	IEnumerator GenWavePathNum(int pathNum){
		lightStartPlace [pathNum-1].SetActive (false);
		MonsterWave mapMonster = MonsterWaveData.Instance.getMonsterWaveByFullInfo(levelId, currentWave, pathNum);
		if(mapMonster != null){		
			difficult = mapMonster.difficulty;
			Debug.Log ("ID wave: " + levelId + currentWave.ToString ("D2"));
			string[] dataWave = mapMonster.monster.Split ('|');
			int countType = dataWave.Length;
			int numberMonsterThisWave = 0;
			for (int j = 0; j < countType; j++) {
				string[] mosD = dataWave [j].Split ('_');
				numberMonsterThisWave += int.Parse (mosD [1]);
			}
			listThisWaveThisPath [pathNum - 1].maxMonsterNum = numberMonsterThisWave;
			for(int i = 0; i < countType; i++){
				string[] mosD = dataWave[i].Split ('_');				
				int count =  int.Parse(mosD[1]);

				Debug.Log ("count monster = " + count);
				if (count > 0) {
					for(int j = 0; j < count; j++){
						yield return new WaitForSeconds (1);
						listThisWaveThisPath [pathNum - 1].currentMonsterNum++;
						if(listThisWaveThisPath [pathNum - 1].currentMonsterNum >= listThisWaveThisPath [pathNum - 1].maxMonsterNum){
							listThisWaveThisPath [pathNum - 1].isFinishedGenerating = true;
						}
						GenMonster (int.Parse(mosD [0]), mapMonster.pathnum);						
					}
				} else {
					listThisWaveThisPath [pathNum - 1].isFinishedGenerating = true;
					winLevel ();
				}			
			}
		}else{
			Debug.Log ("mapMonster == null");
		}		
	}

	private void GenMonster(int id, int path){
		Monster monsterSetting = MonsterData.Instance.getMonsterById(id);
		if(monsterSetting == null) {return;}
		if (!monsterCache.ContainsKey (monsterSetting.id)) {
			monsterCache.Add (monsterSetting.id, Resources.Load ("monster/" + monsterSetting.action) as GameObject);
		}
		GameObject cloneMonster = Instantiate ( monsterCache[monsterSetting.id] ) as GameObject;
		cloneMonster.name = id.ToString ();
		int y2 = (int)listPath [path - 1] [0].y;
		int x2 = (int)listPath [path - 1] [0].x;
		cloneMonster.transform.position = new Vector3 (Map.POS_CENTER [Map.ROW - y2 - 2] [x2].x, Map.POS_CENTER [Map.ROW - y2 - 2] [x2].y, -y2 - 0.5f);
		cloneMonster.transform.localScale = Vector3.one;
		MonsterModel modelMonster = cloneMonster.GetComponent<MonsterModel>();
		modelMonster.cellNum = 0;
		modelMonster.pathNum = path;		
		Add1MonsterToMap(modelMonster);
		SoundManager.instance.p_Battle_Monsterout();
		effectGenMonster [path - 1].GetComponent<GenMonsterSymbol> ().followObject = cloneMonster.transform;
		effectGenMonster [path - 1].transform.position = cloneMonster.transform.position + new Vector3 (0, 0, 0.5f);
		effectGenMonster [path - 1].SetActive (true);
	}

	public void Add1MonsterToMap(MonsterModel mst){
		monsterList.Add (mst);		
	}
	public void Remove1MonsterToMap(MonsterModel mst){
		if(monsterList.Count > 0)
		{
			monsterList.Remove (mst);	
			if (monsterList.Count <= 0 && listThisWaveThisPath[mst.pathNum - 1].isFinishedGenerating) {
				Debug.Log("isFinishedGenerating this path");
				bool isFinishedAllThisWave = true;
				for(int i = 0; i < listPath.Count ; i++){					
					if(!listThisWaveThisPath [i].isFinishedGenerating){
						isFinishedAllThisWave = false;
						break;
					}
				}
				if(isFinishedAllThisWave && !isSetGenNextWave){
					isSetGenNextWave = true;
					checkNextWave();	
				}
			}
		}
	}
	private void checkNextWave(){
		bool isExist = MonsterWaveData.Instance.isExistNextWave(levelId, currentWave + 1, listPath.Count);
		if(isExist) {
			currentWave ++;			
			StartCoroutine(GenWave());
		}else{
			Invoke ("winLevel", 1);
		}
	}

	public void winLevel(){
		isFinishedGame = true;
		int nuStarWin = 0;
		if (teemoHP >= 7) {
			nuStarWin = 3;
		} else if (teemoHP >= 4) {
			nuStarWin = 2;
		} else {
			nuStarWin = 1;
		}
		// add gift
		
		CheckAddAixi ();
		AddGiftHero ();
		AddGiftTimo (nuStarWin);
		
		int moneyPlus = getCoinGiftWin (nuStarWin);		
		
		StUserMap.Instance.setInfoMapLevelId2 (nuStarWin);
		UIController.instance.ShowWinPopup (nuStarWin, moneyPlus, isAixiGiftGiven);
	}
	public void FailLevel(){
		isFinishedGame = true;
		int moneyPlus = getCoinGiftFail ();
		UIController.instance.ShowFailPopup(moneyPlus);

	}

	private void CheckAddAixi(){
		if(StUserMap.Instance.CurrentWorldLevel == 0 && StUserMap.Instance.CurrentMapLevel == 0 ){
			if(!HeroManage.Instance.ownHero.Contains(40021)){			
				isAixiGiftGiven = true;
				HeroManage.Instance.addOwnHero(40021);
				if(HeroManage.Instance.heroList.Count < 5){
					HeroManage.Instance.addUseHero(40021);
				}
				AddGift(new GiftModel(40021, Resources.Load<Sprite>("avartar/40021")));
			}
		}
	}
	private int getCoinGiftWin(int nuStarWin){
		if(StUserMap.Instance.CurrentWorldLevel == 1 || (StUserMap.Instance.CurrentWorldLevel == 0 && StUserMap.Instance.CurrentMapLevel >= 2)){			
			if(!StUserMap.Instance.checkMapOpenedNoWin())
			{
				if(StUserMap.Instance.checkRankingWonBigger(nuStarWin))
				{
					return StUserMap.Instance.getMinusRanking( nuStarWin);	
				}
			}else{
				return nuStarWin;
			}
			return 0;
		}
		return -1;
	}
	private int getCoinGiftFail(){		
		if(StUserMap.Instance.CurrentWorldLevel == 1 || (StUserMap.Instance.CurrentWorldLevel == 0 && StUserMap.Instance.CurrentMapLevel >= 2)){
			if(StUserMap.Instance.checkMapOpenedNoWin()){
				if(totalWave > 1){
					if(currentWave > totalWave/2){
						return 1;
					}else{
						return 0;
					}
				}else{
					return -1;
				}
			}else{
				return -1;
			}
		}
		return -1;
	}
		
	private void handleButtonHero(int id){
		Hero hero = mapHeroInMap [id];
		if (CurrentMushroom >= hero.buildCost) {
			CurrentMushroom = CurrentMushroom - hero.buildCost;
			GameObject obj = Instantiate(mapHeroObj[id]) as GameObject;
			obj.transform.position = new Vector3(Map.POS_CENTER[Map.ROW - y - 2][x].x, Map.POS_CENTER[Map.ROW -y - 2][x].y, -y - 0.5f);
			obj.transform.localScale = Vector3.one;
			heroList.Add (obj.GetComponent<HeroModel> ());
			SoundManager.instance.p_Battle_Herobuild();
			data [x, y] = new GridItemModel (id, obj, GridItemModel.Type.HERO, 1, hero.atkRange);
		} else {
			#if UNITY_WP8
			WindowsPhoneHelper.ShowBuildfail ();
			#endif
		}
		addHeroPanel.gameObject.SetActive(false);
		selectedItem.gameObject.SetActive(false);
	}
	public void ShowHeroInfo(){
		if(!TopbarUIController.instance.isPausingByButton){
			UIController.instance.pauseGame ();
		}
		popupHeroInfo.GetComponent<HeroInfoTable>().updateValues(mapHeroInMap[data[x,y].id].id, data[x,y].refGameObject.GetComponent<HeroModel>().buffFromSoulakaDam * data[x,y].refGameObject.GetComponent<HeroModel>().buffFromTimoDam);
		popupHeroInfo.SetActive(true);
	}

	public void sellHero(){
		CurrentMushroom += mapHeroInMap [data[x,y].id].sellPrice;		
		heroList.Remove (data [x, y].refGameObject.GetComponent<HeroModel> ());
		if(data[x,y].type == GridItemModel.Type.TOWER){
			GameObject die = Instantiate (GamePlayController.instance.dieMushroom, data [x, y].refGameObject.transform.position + new Vector3 (Map.CELL_WIDTH_HALF, 0,-0.5f), Quaternion.identity) as GameObject;
			die.GetComponent<dieMushroom> ().setText ("+" + mapHeroInMap [data[x,y].id].sellPrice);

			Destroy (data[x,y].refGameObject);
			SetNONEitem(x, y);
			SetNONEitem(x + data[x,y].posPartx, y);
			SetNONEitem(x, y + data[x,y].posParty);
			SetNONEitem(x + data[x,y].posPartx, y + data[x,y].posParty);
		}
		else{
			GameObject die = Instantiate (GamePlayController.instance.dieMushroom, data [x, y].refGameObject.transform.position + new Vector3 (0,  Map.CELL_HEIGHT_HALF, -0.5f), Quaternion.identity) as GameObject;
			die.GetComponent<dieMushroom> ().setText ("+" + mapHeroInMap[data[x,y].id].sellPrice);
			Destroy (data[x,y].refGameObject);
			SetNONEitem(x, y);
		}
		upgradeHeroPanel.gameObject.SetActive(false);
		SoundManager.instance.p_Battle_Herocancel();
		
	}
	private void SetNONEitem(int x1, int y1){
		data [x1, y1].id = 0;
		data [x1, y1].refGameObject = null;
		data [x1, y1].level = 0;
		data [x1, y1].type = GridItemModel.Type.NONE;
	}
	public void upgradeHero(){
		int upgradeId = data [x, y].id + 1;
		Debug.Log (upgradeId);
		if (CurrentMushroom >= mapHeroInMap [upgradeId].buildCost) {
			CurrentMushroom -= mapHeroInMap [upgradeId].buildCost;
			heroList.Remove (data [x, y].refGameObject.GetComponent<HeroModel> ());
			Destroy (data [x, y].refGameObject);
			GameObject obj = Instantiate (mapHeroObj [upgradeId]) as GameObject;
			obj.transform.position = new Vector3 (Map.POS_CENTER [Map.ROW - y - 2] [x].x, Map.POS_CENTER [Map.ROW -y - 2] [x].y, -y - 0.5f);
			obj.transform.localScale = Vector3.one;
			heroList.Add (obj.GetComponent<HeroModel> ());
			Instantiate (GamePlayController.instance.upgradeHeroEffect, obj.transform.position + new Vector3 (0, Map.CELL_HEIGHT, -1), Quaternion.identity);
			data [x, y].id = upgradeId;
			data [x, y].refGameObject = obj;
			data [x, y].level++;
			data [x, y].atkrange = mapHeroInMap [upgradeId].atkRange;			
			SoundManager.instance.p_Battle_Herolvup();
		}
		upgradeHeroPanel.gameObject.SetActive(false);
	}

	public void refreshAddPanel(){
		buildGOHeroList.Clear ();
		buildCostHeroList.Clear ();
		int  numberSelectedHeros = HeroManage.Instance.heroList.Count;
		for(int i = 0; i < numberSelectedHeros; i++){
			int idHero = HeroManage.Instance.heroList[i];
			buildCostHeroList.Add(mapHeroInMap[idHero].buildCost);	
			buildGOHeroList.Add( addHeroPanel.FindChild("heroBtn" + idHero).GetComponent<Image>() );

			var childAsset = addHeroPanel.FindChild("heroBtn" + idHero).GetComponent<Image>();
			if(CurrentMushroom < mapHeroInMap[idHero].buildCost){
				childAsset.color = Color.gray;
			}
			else{
				childAsset.color = Color.white;
			}				
		}
		if (x == 0 && numberSelectedHeros > 1) {
			addHeroPanel.transform.position = addHeroPanel.transform.position + new Vector3(Map.CELL_WIDTH * (numberSelectedHeros / 2f - 0.5f), 0, 0);
		}
		if (x == 1 && numberSelectedHeros > 3) {
			addHeroPanel.transform.position = addHeroPanel.transform.position + new Vector3(Map.CELL_WIDTH * (numberSelectedHeros / 2f - 1.5f), 0, 0);
		}
		if (x == 14 && numberSelectedHeros > 1) {
			addHeroPanel.transform.position = addHeroPanel.transform.position - new Vector3(Map.CELL_WIDTH * (numberSelectedHeros / 2f - 0.5f), 0, 0);
		}
		if (x == 13 && numberSelectedHeros > 3) {
			addHeroPanel.transform.position = addHeroPanel.transform.position - new Vector3(Map.CELL_WIDTH * (numberSelectedHeros / 2f - 1.5f), 0, 0);
		}
	}

	public void refreshUpgradePanel(bool isTower){
		int upgradeId = data [x, y].id + 1;
		Debug.Log (data[x,y].level);
		resizeUpgradePanel ();
		if (isTower) {
			maxBtn.gameObject.SetActive (false);
			upgradeBtn.gameObject.SetActive (false);
			sellPrice.text = mapHeroInMap[data[x,y].id].sellPrice.ToString();
		} else if (data[x,y].level == 3) {
			maxBtn.gameObject.SetActive (true);
			upgradeBtn.gameObject.SetActive (false);
			sellPrice.text = mapHeroInMap [data[x,y].id].sellPrice.ToString ();
		} else {
			maxBtn.gameObject.SetActive (false);
			upgradeBtn.gameObject.SetActive (true);
			upgradeBtn.GetComponentInChildren<Text> ().text = mapHeroInMap [upgradeId].buildCost.ToString ();
			sellPrice.text = mapHeroInMap [data[x,y].id].sellPrice.ToString ();
			if (CurrentMushroom < mapHeroInMap [upgradeId].buildCost) {
				upgradeBtn.GetComponent<Image> ().color = Color.gray;
			} else {
				upgradeBtn.GetComponent<Image> ().color = Color.white;
			}
		}
	}

	private void resizeUpgradePanel(){
		upgradeHeroPanel.sizeDelta = new Vector2(mapHeroInMap[data[x,y].id].atkRange * 2.421875f * GS.scaleUI, mapHeroInMap[data[x,y].id].atkRange * 2.421875f * GS.scaleUI);
		if(y <= 2){
			if(x >= 14){
				upgradeBtn.localPosition = new Vector3(-110f, 0, 0);
				maxBtn.localPosition = new Vector3(-110f, 0, 0);
				infoBtn.localPosition = new Vector3(-100f, -80, 0);
				
			}
			else {
				upgradeBtn.localPosition = new Vector3(110f, 0, 0);
				maxBtn.localPosition = new Vector3(110f, 0, 0);
				infoBtn.localPosition = new Vector3(100f, -80, 0);
			}
		}
		else{
			upgradeBtn.localPosition = new Vector3(0, 120, 0);
			maxBtn.localPosition = new Vector3(0, 120, 0);
			if(y < 8){
				if(x >= 14){
					infoBtn.localPosition = new Vector3(-110f, 0, 0);
				}
				else{
					infoBtn.localPosition = new Vector3(110f, 0, 0);
				}
			}
		}
		if(y >= 8){
			if(x >= 14){
				sellBtn.localPosition = new Vector3(-110, 10, 0);
				infoBtn.localPosition = new Vector3(-100f, 90, 0);
			}
			else{
				sellBtn.localPosition = new Vector3(110, 10, 0);
				infoBtn.localPosition = new Vector3(100f, 90, 0);
			}
		}
		else{
			sellBtn.localPosition = new Vector3(0f, -90, 0);
			if(y > 2){
				if(x >= 14){
					infoBtn.localPosition = new Vector3(-110f, 0, 0);
				}
				else{
					infoBtn.localPosition = new Vector3(110f, 0, 0);
				}
			}
		}

	}

	public void setTargetLocationSymbol(){
		if(atkTarget != null){
			GamePlayController.instance.locationTarget.transform.position = atkTarget.refGameObject.transform.position + new Vector3(0, Map.CELL_HEIGHT, -20f);
			GamePlayController.instance.locationTarget.transform.parent = atkTarget.refGameObject.transform;
			GamePlayController.instance.locationTarget.SetActive(true);
		}
	}

	public void setNullAtkTartget(){
		GamePlayController.instance.locationTarget.SetActive(false);
		GamePlayController.instance.locationTarget.transform.parent = GamePlayController.instance.transform;
		atkTarget = null;
	}

	public void AddGift(GiftModel gift){
		int a = listGift.Count;
		bool isExisted = false;
		for(int i = 0; i < a; i++){
			if(listGift[i].id == gift.id){
				isExisted = true;
				break;
			}
		}
		if(!isExisted){
			listGift.Add (gift );
		}
	}

	public void minusTeemmo(){
		if (isBuffTimo == false) {
			teemoHP--;
			GamePlayController.instance.TimoHP.GetComponent<HPTimo> ().setText (teemoHP);
			if (teemoHP == 0) {
				FailLevel();
			}
		}
	}


	public void AddHideHero(int x1, int y1){
		data [x1, y1].hideHero.SetActive (true);
		data [x1, y1].refGameObject = data [x1, y1].hideHero;
		data [x1, y1].type = GridItemModel.Type.HERO;
		if (data [x1, y1].refGameObject.GetComponent<HeroModel> () != null) {
			heroList.Add (data [x1, y1].refGameObject.GetComponent<HeroModel> ());
		}
		int idHero = int.Parse (data [x1, y1].hideHero.name);
		data [x1, y1].id = idHero;
		int idLevel = idHero % 10;
		data [x1, y1].level = idLevel;
		if (!mapHeroInMap.ContainsKey (idHero)) {
			mapHeroInMap.Add (idHero, HeroData.Instance.getHeroById (idHero));
			mapHeroObj.Add (idHero, Resources.Load ("Map/MapItem/Hero/" + idHero) as GameObject);
			int idFirstID = idHero / 10 * 10 + 1;
			if(StUserMap.Instance.checkMapOpenedNoWin() && !HeroManage.Instance.ownHero.Contains(idFirstID)){
                float ranNum = Random.value;
                if (ranNum <= 0.025f) {
                    AddGift(new GiftModel(idFirstID, Resources.Load<Sprite>("avartar/" + idFirstID)));
                }
			}
			for(int i = idLevel; i < 3; i++){
				idHero = idHero + 1;
				if (!mapHeroInMap.ContainsKey (idHero)) {
					mapHeroInMap.Add (idHero, HeroData.Instance.getHeroById (idHero));
					mapHeroObj.Add (idHero, Resources.Load ("Map/MapItem/Hero/" + idHero) as GameObject);
				}
			}
		}
		SoundManager.instance.p_Battle_Herobuild();
	}
	private void AddGiftHero(){
		for(int i = 0; i < listGift.Count;i++){
			if (listGift [i].id > 1000) {				
				HeroManage.Instance.addOwnHero (listGift [i].id);
				if(StUserMap.Instance.CurrentWorldLevel == 0 && StUserMap.Instance.CurrentMapLevel == 0 ){
					if(listGift[i].id == 40021){
						isAixiGiftGiven = true;
					}
				}
				if(HeroManage.Instance.heroList.Count < 5){
					HeroManage.Instance.addUseHero(listGift[i].id);
				}
			}
		}
	}
	public void AddGiftTimo(int nuStar){
		bool isTrue = true;
		for(int i = 0; i < nuStar; i++){
			int id = 81001;
			int ranNum = Random.Range(0, 5);
			if (ranNum > 4) {
				ranNum = 4;
			}
			switch (ranNum) {
				case 0: 	id = 81001;				
				break;
				case 1: 	id = 82001;
				break;
				case 2: 	id = 83001;
				break;
				case 3: 	id = 84001;
				break;
				case 4: 	id = 85001;
				break;
			}
            if (StUserMap.Instance.checkMapOpenedNoWin() || StUserMap.Instance.checkRankingWonBigger(nuStar)){
					float ranGiftTimo = Random.value;
					if(ranGiftTimo <= 0.2f){
						isTrue = true;
					}
					else{
						isTrue = false;
					}
					if(StUserMap.Instance.CurrentWorldLevel == 0 && StUserMap.Instance.CurrentMapLevel == 1){
						isTrue = true;
					}
				} else {
					isTrue = false;
				}            		
				if (isTrue) {
					HeroManage.Instance.PlusTeemoSkill(id);
					listGift.Add(new GiftModel(ranNum, GamePlayController.instance.iconSkillTimo[ranNum]));
				}
		}		
	}

	public void UseTimoSkill(int IDskillTimo){
		Time.timeScale = TopbarUIController.instance.lastTimeScale;
		UIController.instance.hideAds();
		TopbarUIController.instance.refreshButton ();
		TeemoSkill timoSkill = TeemoSkillData.Instance.getTeemoSkillById(IDskillTimo);
		if(IDskillTimo == 81001 || IDskillTimo == 83001 || IDskillTimo == 84001)
        {
			int nuMonster = monsterList.Count;
			for (int i = 0; i < nuMonster; i++)
            {
				if(monsterList[i] != null){
					monsterList[i].timoSkill(IDskillTimo, timoSkill.skillDamage, timoSkill.skillTime);
					if(monsterList.Count < nuMonster){
						nuMonster--;
						i--;
					}
				}
			}
		}
        if(IDskillTimo == 82001)
        {
			for(int i = 0; i < heroList.Count; i++)
            {
				if(heroList[i] != null)
                {
					heroList[i].timoSkill(IDskillTimo, timoSkill.buffEffect, timoSkill.skillTime);
				}
				else
                {
					heroList.RemoveAt(i);
					i--;
				}
            }
        }
        if(IDskillTimo == 85001)
        {
            buffTimo(timoSkill.skillTime);
		}
	}
    
	GameObject skillBuffTimo;
    int numberBuffTimo = 0;
    public void buffTimo(int timeTimo)
    {
        if (skillBuffTimo != null)
        {
            Destroy(skillBuffTimo);
        }
        if(Map.I.numTeemo != 0){
            skillBuffTimo = Instantiate(GamePlayController.instance.timoSkillEffectTimo, GamePlayController.instance.TimoHP.transform.position
                      + new Vector3(Map.CELL_WIDTH_HALF, -Map.CELL_HEIGHT * 1.5f, 0.9f), Quaternion.identity) as GameObject;
        }else{
            skillBuffTimo = Instantiate(GamePlayController.instance.timoSkillEffectTimo, GamePlayController.instance.TimoHP.transform.position
                      + new Vector3(0, -Map.CELL_HEIGHT_HALF, 0.2f), Quaternion.identity) as GameObject;
        }
        Destroy(skillBuffTimo, timeTimo);
        isBuffTimo = true;
        numberBuffTimo++;
        StartCoroutine( IEturnOffBuffTimo(timeTimo) );
    }    
	private IEnumerator IEturnOffBuffTimo(float sec){
		yield return new WaitForSeconds (sec);
		turnOffBuffTimo ();
	}	
    private void turnOffBuffTimo(){
        if (numberBuffTimo <= 1) {
            isBuffTimo = false;
            numberBuffTimo = 0;
        } else {
            numberBuffTimo--;
        }
    }
    bool isBuffTimo = false;
        
	public Vector3 getVectorPosCellTower(int Partx, int Party){
		if (Partx == 1) {			
			if(Party == 1){
				return new Vector3(Map.CELL_WIDTH_HALF, 0, 0);
			}else{
				return new Vector3(Map.CELL_WIDTH_HALF, Map.CELL_HEIGHT, 0);
			}
		} else if(Partx == - 1) {
			if(Party == 1){
				return new Vector3(-Map.CELL_WIDTH_HALF, 0, 0);
			}else{
				return new Vector3(-Map.CELL_WIDTH_HALF, Map.CELL_HEIGHT, 0);
			}
		} else {
			return Vector3.zero;
		}
	}

}
