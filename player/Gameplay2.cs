using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle scene Gameplay2 and its prefabs, made as the Unity scene and assets hold them: the
/// board (Map, GridController with its add / upgrade panels), the HUD and the win / fail popups of
/// UIController, GamePlayController with Teemo's HP, the heroes, monsters, items, health bar and
/// the attack and world effects with their clips. The controls are in Gameplay2Controls.cs.
/// </summary>
public static partial class Scenes
{
	// Hero kinds in id order (4001x anni .. 4008x suolaka, 40091 the tower) and the AttackModel type
	// HeroModel.getTypeAtkModel gives each one's normal attack and skill.
	static readonly string[] heroKinds = { "anni", "aixi", "gailun", "luckylady", "lakes", "nunu", "jinx", "suolaka", "tower" };
	static readonly int[] attackTypes = { 0, 0, 4, 0, 6, 0, 0, 3, 0 };
	static readonly int[] skillTypes = { 3, 2, 3, 5, 1, 4, 6, 7, -1 };

	// Effects a script instantiates and never destroys: their clip ends with destroyObj.destroyReady.
	static readonly string[] oneShotEffects = { "world_effect/monster_dead", "world_effect/block", "world_effect/levelup",
		"effect_002/timo_wound", "effect_002/buff_zhimang", "effect_004/jinx_skill_wound",
		"effect_001/aixi_attack_wound", "effect_004/jinx_attack_wound", "effect_001/nunu_attack_wound" };
	// Effects the scripts show, hide, follow or destroy themselves.
	static readonly string[] keptEffects = { "world_effect/startGameLight", "world_effect/startTable",
		"world_effect/upgradeHero", "world_effect/ui_icon_target", "world_effect/buff_skill", "effect_002/buff_stop_ice",
		"effect_002/buff_stop_ice2", "effect_002/buff_burning", "effect_002/buff_yun", "effect_002/buff_speed",
		"effect_002/timo_skill_du_buff", "effect_002/buff_wind", "effect_002/buff_attack" };

	static GameObject gridButtonPrefab;
	static GameObject heroButtonPrefab;
	static GameObject giftIconPrefab;

	public static void RegisterBattlePrefabs()
	{
		for (int k = 1; k <= heroKinds.Length; k++) {
			string kind = heroKinds[k - 1];
			for (int level = 1; level <= (kind == "tower" ? 1 : 3); level++) {
				int id = 40000 + k * 10 + level;
				Host.RegisterPrefab("Map/MapItem/Hero/" + id, Host.MakePrefab(id.ToString(), go => {
					go.tag = "hero";
					go.AddComponent<HeroModel>();
					// HeroModel.turnUp / turnDown switch between the up (0) and down (1) animators.
					foreach (string facing in kind == "tower" ? new string[] { "tower" } : new string[] { "up", "down" }) {
						GameObject body = new GameObject(facing);
						body.transform.SetParent(go.transform);
						body.AddComponent<SpriteRenderer>();
						body.AddComponent<Animator>().defaultState = "idle";
					}
				}));
			}
			Host.RegisterPrefab("Effects/bullet/" + kind + "_attack", AttackEffect(kind + "_attack", attackTypes[k - 1]));
			if (skillTypes[k - 1] >= 0)
				Host.RegisterPrefab("Effects/bullet/" + kind + "_skill", AttackEffect(kind + "_skill", skillTypes[k - 1]));
			Host.RegisterPrefab("Effects/wound/" + kind + "_hit", Effect(kind + "_hit", "destroyGo", 0.5f));
		}
		for (int i = 1; i <= 6; i++) {
			string name = "monster0" + i;
			Host.RegisterPrefab("monster/" + name, Host.MakePrefab(name, go => {
				go.tag = "enemy";
				// GridButtonController's raycast sees layer 8 only.
				go.layer = 8;
				go.AddComponent<SpriteRenderer>();
				go.AddComponent<CircleCollider2D>().radius = Map.CELL_WIDTH_HALF;
				go.AddComponent<MonsterModel>();
			}));
		}
		for (int id = 20001; id <= 20010; id++) {
			Host.RegisterPrefab("Map/MapItem/Item/" + id, Host.MakePrefab(id.ToString(), go => {
				go.tag = "item";
				go.AddComponent<SpriteRenderer>();
				go.AddComponent<CircleCollider2D>().radius = Map.CELL_WIDTH_HALF;
				go.AddComponent<ItemModel>();
			}));
		}
		Host.RegisterPrefab("Health", Host.MakePrefab("Health", go => {
			go.AddComponent<SpriteRenderer>();
			GameObject bar = new GameObject("hpbar");
			bar.transform.SetParent(go.transform);
			bar.transform.localScale = new Vector3(0.3110536f, 0.05f, 1);
			bar.AddComponent<SpriteRenderer>();
			go.AddComponent<HealthBarController>().hpbar = bar;
		}));
		Host.RegisterPrefab("Effects/world_effect/DieMushroom", Host.MakePrefab("DieMushroom", go => {
			go.AddComponent<dieMushroom>().tmesh = go.AddComponent<TextMesh>();
			Clip(go, "destroyReady", 1f);
		}));
		foreach (string path in oneShotEffects)
			Host.RegisterPrefab("Effects/" + path, Effect(System.IO.Path.GetFileName(path), "destroyReady", 1f));
		// (startTable is named start_table so the player's `show` does not list it as a panel.)
		foreach (string path in keptEffects)
			Host.RegisterPrefab("Effects/" + path, Effect(System.IO.Path.GetFileName(path).Replace("Table", "_table"), null, 0f));
		Host.RegisterPrefab("Effects/world_effect/genmonster", Host.MakePrefab("genmonster", go => {
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<GenMonsterSymbol>();
		}));

		// A board cell; Map wires its Button to GridButtonController.click.
		gridButtonPrefab = Host.MakePrefab("GridButton", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			go.AddComponent<Button>();
			go.AddComponent<GridButtonController>();
		});
		// A hero of the add panel: avatar, price box "Image" and price "Text" (GridController.loadSelectedHeros).
		heroButtonPrefab = Host.MakePrefab("HeroButton", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			go.AddComponent<Button>();
			Ui.Picture("Image", go.transform);
			Ui.Label("Text", go.transform);
		});
		giftIconPrefab = Host.MakePrefab("GiftIcon", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
		});
	}

	/// <summary>
	/// A picture with a clip that calls `end` on destroyObj after `time` seconds (none when null).
	/// </summary>
	static GameObject Effect(string name, string end, float time)
	{
		return Host.MakePrefab(name, go => {
			go.AddComponent<SpriteRenderer>();
			if (end != null)
				Clip(go, end, time);
		});
	}

	static Animator Clip(GameObject go, string end, float time)
	{
		go.AddComponent<destroyObj>();
		Animator clip = go.AddComponent<Animator>();
		clip.events.Add(new AnimationClipEvent { time = time, method = end });
		return clip;
	}

	/// <summary>
	/// A hero's pooled attack effect of AttackModel type `type`: a trigger collider where the type
	/// hits by collider (1 SPLASH, 4 ROUND, 6 EXPLODE, 7 buff), and a clip where Update does not end it:
	/// ONEPLACE hits in the clip, ROUND and the buff switch their collider on in it, the buff is given
	/// by attackType7, and destroyObj.destroyGo puts the effect back in its pool.
	/// </summary>
	static GameObject AttackEffect(string name, int type)
	{
		return Host.MakePrefab(name, go => {
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<AttackModel>();
			CircleCollider2D area = null;
			if (type == 1 || type == 4 || type == 6 || type == 7) {
				area = go.AddComponent<CircleCollider2D>();
				area.isTrigger = true;
				// SPLASH keeps this radius: two cells around the hero.
				area.radius = Map.CELL_WIDTH * 2;
			}
			if (name == "jinx_skill") {
				jinxBulletSkillOffSprite rocket = go.AddComponent<jinxBulletSkillOffSprite>();
				rocket.rocket = Part(go, "rocket");
				rocket.smoke = Part(go, "smoke");
				rocket.partical = Part(go, "partical");
			}
			if (type != 1 && type != 3 && type != 4 && type != 7)
				return;
			Animator clip = Clip(go, "destroyGo", 0.6f);
			if (type == 3)
				clip.events.Add(new AnimationClipEvent { time = 0.3f, method = "attackONEPLACEtype" });
			if (type == 4 || type == 7)
				clip.events.Add(new AnimationClipEvent { time = 0.1f, enable = area });
			if (type == 7)
				clip.events.Add(new AnimationClipEvent { time = 0.3f, method = "attackType7" });
		});
	}

	static GameObject Part(GameObject parent, string name)
	{
		GameObject part = new GameObject(name);
		part.transform.SetParent(parent.transform);
		part.AddComponent<SpriteRenderer>();
		return part;
	}

	static void BuildGameplay2()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		AddSoundManager();

		GameObject canvas = Ui.Canvas("Canvas");
		Transform root = canvas.transform;

		// Teemo's HP over his cell (Map places it), and the battle's prefabs and sprites.
		GameObject gameplay = new GameObject("GamePlayController");
		GamePlayController play = gameplay.AddComponent<GamePlayController>();
		play.iconSkillTimo = new Sprite[5];
		for (int i = 0; i < 5; i++)
			play.iconSkillTimo[i] = Resources.Load<Sprite>("UI/icon_skill_" + (81 + i) + "001");
		play.TimoHP = new GameObject("TimoHP");
		play.TimoHP.AddComponent<HPTimo>().tmesh = play.TimoHP.AddComponent<TextMesh>();

		// The board: the add panel lists the picked heroes, the upgrade panel acts on the tapped hero.
		GridController grid = new GameObject("GridController").AddComponent<GridController>();
		grid.gridButtonPref = gridButtonPrefab;
		grid.heroButton = (RectTransform)heroButtonPrefab.transform;
		grid.selectedItem = (RectTransform)Ui.Panel("SelectedItem", root, false).transform;
		grid.addHeroPanel = (RectTransform)Ui.Panel("AddHeroPanel", root).transform;
		GameObject upgrade = Ui.Panel("UpgradeHeroPanel", root, false);
		upgrade.AddComponent<Button>().onClick.AddListener(upgrade.AddComponent<upgradePanel>().click);
		grid.upgradeHeroPanel = (RectTransform)upgrade.transform;
		grid.upgradeBtn = (RectTransform)Ui.Button("UpgradeBtn", upgrade.transform, "", grid.upgradeHero).transform;
		Button sell = Ui.Button("SellBtn", upgrade.transform, "", grid.sellHero);
		grid.sellBtn = (RectTransform)sell.transform;
		grid.sellPrice = sell.GetComponentInChildren<Text>(true);
		grid.maxBtn = (RectTransform)Ui.Button("MaxBtn", upgrade.transform, "Max").transform;
		grid.infoBtn = (RectTransform)Ui.Button("InfoBtn", upgrade.transform, "Info", grid.ShowHeroInfo).transform;
		new GameObject("Map").AddComponent<Map>();

		// The HUD and the win / fail popups.
		UIController ui = new GameObject("UIController").AddComponent<UIController>();
		ui.panelStart = Ui.Panel("Hud", root);
		ui.txtMushroom = Ui.Label("Mushroom", ui.panelStart.transform);
		ui.wave = Ui.Label("Wave", ui.panelStart.transform);
		ui.txtTeemo = Ui.Label("TeemoHP", ui.panelStart.transform);
		ui.giftIconSprite = (RectTransform)giftIconPrefab.transform;

		GameObject win = Ui.Panel("WinPopup", root, false);
		ui.panelWin = (RectTransform)win.transform;
		Ui.Label("WinTitle", win.transform, "Victory!");
		ui.iconStar = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			ui.iconStar[i] = Ui.Label("Star" + (i + 1), win.transform, "*").gameObject;
			ui.iconStar[i].SetActive(false);
		}
		ui.nuGiftCoinWin = Ui.Label("GiftCoinWin", win.transform);
		Ui.Button("WinNext", win.transform, "Next map", ui.pressNextMap);
		Ui.Button("WinClose", win.transform, "Close", ui.pressCloseWin);

		GameObject fail = Ui.Panel("FailPopup", root, false);
		ui.panelFail = (RectTransform)fail.transform;
		Ui.Label("FailTitle", fail.transform, "Defeat!");
		ui.nuCoinFail = Ui.Label("CoinFail", fail.transform);
		ui.nuGiftCoinFail = Ui.Label("GiftCoinFail", fail.transform);
		Ui.Button("FailReplay", fail.transform, "Replay", () => TopbarUIController.instance.press_popupOptions_ReStart());
		Ui.Button("FailMenu", fail.transform, "Menu", () => TopbarUIController.instance.press_popupOptions_GoToMenu());
		Ui.Button("FailShop", fail.transform, "Shop", ui.PressShopFail);

		BuildGameplay2Controls(canvas, ui);
	}
}
