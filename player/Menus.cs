/*
 * Builds the menu scenes and the prefabs they instantiate, wiring the inspector fields and Button
 * listeners that the menu scripts read. RegisterMenuPrefabs registers the level button, hero item
 * and background prefabs under the same paths that BuildSelectWorld and BuildSelectIndex pass to
 * Resources.Load. AddSoundManager and SkillTable are shared with the battle scene, which calls
 * both, so a change to either reaches every scene that uses it. BuildTest and BuildGenScript each
 * add a single script object, GenScript only after its output folder exists.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menu scenes (SelectWorld, SelectIndex, test, GenScript) and their prefabs, made as the
/// Unity scenes hold them: the objects, inspector fields and button listeners the scripts read.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// These are parallel arrays: index i pairs a skill id with its button label. SkillTable also
	/// uses i as the slot in TeemoSkillTable.txtSkillNum, so both arrays must keep the same length
	/// and order.
	/// </summary>
	static readonly int[] skillShopIds = { 81001, 82001, 83001, 84001, 85001 };
	static readonly string[] skillShopNames = { "Hurt all", "Damage up", "Poison", "Stop", "Shield" };

	public static void RegisterMenuPrefabs()
	{
		// A level button of the level select: its number and the three star pictures.
		Host.RegisterPrefab("UI/BtnLevel", Host.MakePrefab("BtnLevel", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			SelectMapBtn btn = go.AddComponent<SelectMapBtn>();
			go.AddComponent<Button>().onClick.AddListener(btn.SelectMapBtnClick);
			btn.textLevel = Ui.Label("Text", go.transform);
			// The three star panels start hidden.
			btn.star1 = Ui.Panel("Star1", go.transform, false);
			btn.star2 = Ui.Panel("Star2", go.transform, false);
			btn.star3 = Ui.Panel("Star3", go.transform, false);
		}));
		// A hero of the hero table's grid: avatar and a line with its name and state.
		Host.RegisterPrefab("UI/HeroItem", Host.MakePrefab("HeroItem", go => {
			go.AddComponent<RectTransform>();
			// ItemChoose.img is given the same Image the item shows.
			go.AddComponent<ItemChoose>().img = go.AddComponent<Image>();
			go.AddComponent<Button>();
			Ui.Label("Text", go.transform);
		}));
		Host.RegisterPrefab("UI/BgRepeat", Host.MakePrefab("BgRepeat", go => go.AddComponent<SpriteRenderer>()));
	}

	/// <summary>
	/// The scene's SoundManager with its sources and (blank) clips, as the inspector holds them.
	/// </summary>
	static SoundManager AddSoundManager()
	{
		GameObject go = new GameObject("SoundManager");
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.sourceBattle = go.AddComponent<AudioSource>();
		sound.sourceMainMenu = go.AddComponent<AudioSource>();
		// sourceList already has its length from SoundManager; each slot gets its own new
		// AudioSource on the same object.
		for (int i = 0; i < sound.sourceList.Length; i++)
			sound.sourceList[i] = go.AddComponent<AudioSource>();
		// Every public field whose type is exactly AudioClip is filled from "Sound/" plus the
		// field's name, so a field named click loads Sound/click. Fields of any other type,
		// AudioClip arrays included, are not touched, and renaming a field changes the path it
		// loads.
		foreach (FieldInfo f in typeof(SoundManager).GetFields())
		{
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sound, Resources.Load<AudioClip>("Sound/" + f.Name));
		}
		return sound;
	}

	static void BuildSelectWorld()
	{
		AddSoundManager();
		GameObject canvas = Ui.Canvas("Canvas");
		new GameObject("SelectWorldManager").AddComponent<SelectWorldManager>();
		for (int i = 0; i < 3; i++)
		{
			// ID counts from 0 while the name and label count from 1: i = 2 gives World3Btn,
			// labelled "World 3", with ID 2.
			SelectWorldBtn world = Ui.Button("World" + (i + 1) + "Btn", canvas.transform, "World " + (i + 1)).gameObject.AddComponent<SelectWorldBtn>();
			world.ID = i;
			world.GetComponent<Button>().onClick.AddListener(world.OnClickSelectWorldBtn);
		}
		BgRepeatManager bg = new GameObject("BgRepeatManager").AddComponent<BgRepeatManager>();
		// This loads the prefab path that RegisterMenuPrefabs registers.
		bg.oBgRepeatPrefab = (GameObject)Resources.Load("UI/BgRepeat");
		bg.distanceInterval = 1024;
		bg.distanceMax = 3072;
		new GameObject("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
	}

	static void BuildSelectIndex()
	{
		AddSoundManager();
		GameObject canvas = Ui.Canvas("Canvas");
		Transform root = canvas.transform;

		GameObject levels = new GameObject("SelectMapManager");
		levels.AddComponent<RectTransform>();
		levels.transform.SetParent(root);
		SelectMapManager select = levels.AddComponent<SelectMapManager>();
		select.oBtnLevelPrefab = (GameObject)Resources.Load("UI/BtnLevel");
		select.distanceX = 150;
		select.distanceY = 150;
		select.txtText = Ui.Label("Title", root, "Select level");
		select.spriteButtonUnLocked = Resources.Load<Sprite>("UI/level_unlocked");
		select.spriteButtonLocked = Resources.Load<Sprite>("UI/level_locked");
		select.spriteButtonCurrent = Resources.Load<Sprite>("UI/level_current");
		select.star1 = Resources.Load<Sprite>("UI/star1");
		select.star2 = Resources.Load<Sprite>("UI/star2");
		select.star3 = Resources.Load<Sprite>("UI/star3");
		Ui.Button("BtnBack", root, "Back", select.OnClickBack);

		// Coin shop: one button per pack (csv/exchange id, store id).
		GameObject coinShop = Ui.Panel("CoinShopPanel", root, false);
		CoinMaket maket = coinShop.AddComponent<CoinMaket>();
		for (int i = 0; i < 4; i++)
		{
			// The pack ids follow the index: i = 2 gives id 1003 and store id coin_pack_3.
			CoinItem item = Ui.Button("BuyCoin" + (i + 1), coinShop.transform, "Coin pack " + (i + 1)).gameObject.AddComponent<CoinItem>();
			item.id = 1001 + i;
			item.idPuchase = "coin_pack_" + (i + 1);
			// item is declared inside the loop, so each lambda captures its own CoinItem and
			// passes that one to OnClickBuyCoin.
			item.GetComponent<Button>().onClick.AddListener(() => maket.OnClickBuyCoin(item));
		}
		Ui.Button("BtnCloseCoinShop", coinShop.transform, "Close", () => coinShop.SetActive(false));
		Ui.Button("BtnCoinShop", root, "Coins", () => coinShop.SetActive(true));

		// Hero table: the scrolled hero grid with its arrows, the picked slots, coins, OK / Close.
		GameObject heroTable = Ui.Panel("HeroTable", root, false);
		ShopScript shop = heroTable.AddComponent<ShopScript>();
		GameObject scroll = Ui.Panel("HeroScroll", heroTable.transform);
		// The grid object is named Content and parented to the scroll panel, which is the child
		// that the player's move command looks for. So "move HeroScroll X Y" shifts this grid
		// while the hero table is shown.
		shop.contentGridview = new GameObject("Content").AddComponent<RectTransform>();
		shop.contentGridview.SetParent(scroll.transform);
		shop.oHeroItemPrefab = (GameObject)Resources.Load("UI/HeroItem");
		shop.distanceX = 150;
		ArrowHero arrows = scroll.AddComponent<ArrowHero>();
		// ArrowHero gets the same RectTransform that the shop fills, so the arrows track the grid
		// the shop fills.
		arrows.contentGridview = shop.contentGridview;
		arrows.ArrowNext = Ui.Label("ArrowNext", scroll.transform, ">").gameObject;
		arrows.ArrowBack = Ui.Label("ArrowBack", scroll.transform, "<").gameObject;
		arrows.ArrowBack.SetActive(false);
		// lstItemChoose already has its length from ShopScript; each slot gets a picture and an
		// ItemChoose whose img points at it.
		for (int i = 0; i < shop.lstItemChoose.Length; i++)
		{
			Image slot = Ui.Picture("PickSlot" + (i + 1), heroTable.transform);
			shop.lstItemChoose[i] = slot.gameObject.AddComponent<ItemChoose>();
			shop.lstItemChoose[i].img = slot;
		}
		shop.txtCoin = Ui.Label("HeroCoin", heroTable.transform);
		Ui.Button("HeroOkBtn", heroTable.transform, "OK", shop.OnClickOk);
		Ui.Button("HeroCloseBtn", heroTable.transform, "Close", shop.OnClickClose);
		select.HeroTable = heroTable;
		select.shopScript = shop;

		// The table is created hidden, and SelectMapManager reaches its script through
		// TeemoSkillScript.
		select.TeemoSkillTable = SkillTable(root);
		select.TeemoSkillScript = select.TeemoSkillTable.GetComponent<TeemoSkillTable>();
	}

	/// <summary>
	/// The Teemo skill shop (hidden), used by the level select and by the battle.
	/// </summary>
	static GameObject SkillTable(Transform parent)
	{
		GameObject go = Ui.Panel("TeemoSkillTable", parent, false);
		TeemoSkillTable table = go.AddComponent<TeemoSkillTable>();
		table.txtCoin = Ui.Label("SkillCoin", go.transform);
		for (int i = 0; i < skillShopIds.Length; i++)
		{
			// id is copied into a local for each pass, so each Buy button's lambda calls
			// OnClickBuySkill with its own id. For example, index 0 gives BuySkill81001, which
			// buys 81001.
			int id = skillShopIds[i];
			table.txtSkillNum[i] = Ui.Label("SkillNum" + id, go.transform);
			Ui.Button("BuySkill" + id, go.transform, "Buy " + skillShopNames[i], () => table.OnClickBuySkill(id));
		}
		Ui.Button("SkillOkBtn", go.transform, "OK", table.OnClickOk);
		Ui.Button("SkillCloseBtn", go.transform, "Close", table.OnClickClose);
		return go;
	}

	static void BuildTest()
	{
		new GameObject("test").AddComponent<test>();
	}

	static void BuildGenScript()
	{
		// The Unity project's script folder that GenScript writes into, under the working folder.
		Directory.CreateDirectory("Assets/Game/Scripts/csv");
		new GameObject("GenScript").AddComponent<GenScript>();
	}
}
