using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Gameplay2's controls and popups, made as the scene would hold them: the top bar with its options
/// and share popups, Teemo's five skill buttons, the skill shop, the hero info popup, the rate popup,
/// the Aixi gift panel, the clock and the end panel. Also the shared OK and Yes / No popup prefabs.
/// </summary>
public static partial class Scenes
{
	// Skill buttons left to right (85001, 82001, 84001, 83001, 81001): the teemoSkillNum index each
	// count shows (see skill_timo_controller.RefreshShowSkillTimo) and the button's label.
	static readonly int[] skillOrder = { 4, 1, 3, 2, 0 };
	static readonly string[] skillNames = { "Shield", "Damage up", "Stop", "Poison", "Hurt all" };

	public static void RegisterControlPrefabs()
	{
		Host.RegisterPrefab("Shop/PopupOK", Host.MakePrefab("OkPopup", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			PopupOkScript popup = go.AddComponent<PopupOkScript>();
			popup.lb_title = Ui.Label("Title", go.transform);
			popup.lb_content = Ui.Label("Content", go.transform);
			Ui.Button("PopupOkBtn", go.transform, "OK", popup.close);
		}));
		Host.RegisterPrefab("Shop/PopupYesNo", Host.MakePrefab("YesNoPopup", go => {
			go.AddComponent<RectTransform>();
			go.AddComponent<Image>();
			PopupYesNo popup = go.AddComponent<PopupYesNo>();
			popup.lb_title = Ui.Label("Title", go.transform);
			popup.lb_content = Ui.Label("Content", go.transform);
			Ui.Button("PopupYes", go.transform, "Yes", popup.onClickBtnYes);
			Ui.Button("PopupNo", go.transform, "No", popup.onClickBtnNo);
		}));
		// The picture that one skill button shows over the board; tapping it uses the skill.
		for (int i = 0; i < 5; i++) {
			int n = i + 1;
			Host.RegisterPrefab("Skill/TimoSkill" + n, Host.MakePrefab("TimoSkill" + n, go => {
				go.AddComponent<RectTransform>();
				go.AddComponent<Image>();
				TimoSkillActions actions = go.AddComponent<TimoSkillActions>();
				UnityAction[] uses = { actions.actionSkillBtn1, actions.actionSkillBtn2, actions.actionSkillBtn3,
					actions.actionSkillBtn4, actions.actionSkillBtn5 };
				Ui.Button("UseSkill", go.transform, "Use " + skillNames[n - 1], uses[n - 1]);
			}));
		}
	}

	public static void BuildGameplay2Controls(GameObject canvas, UIController ui)
	{
		Transform root = canvas.transform;

		// Top bar: pause / play, speed, options, share.
		GameObject bar = Ui.Panel("Topbar", root);
		TopbarUIController top = bar.AddComponent<TopbarUIController>();
		top.sp_Play = Resources.Load<Sprite>("UI/btn_play");
		top.sp_Pause = Resources.Load<Sprite>("UI/btn_pause");
		top.sp_X1 = Resources.Load<Sprite>("UI/btn_x1");
		top.sp_X2 = Resources.Load<Sprite>("UI/btn_x2");
		top.btn_playPause = Ui.Button("PauseBtn", bar.transform, "Pause", top.press_PlayPause).GetComponent<Image>();
		top.btn_playPause.sprite = top.sp_Play;
		top.btn_speed = Ui.Button("SpeedBtn", bar.transform, "Speed", top.press_Speed).GetComponent<Image>();
		top.btn_speed.sprite = top.sp_X1;
		Ui.Button("OptionsBtn", bar.transform, "Options", top.press_Options);
		Ui.Button("ShareBtn", bar.transform, "Share", top.shareClick);

		GameObject options = Ui.Panel("OptionsPopup", root, false);
		top.popupOptions = options;
		Ui.Button("OptionsResume", options.transform, "Resume", top.press_popupOptions_Resume);
		Ui.Button("OptionsRestart", options.transform, "Restart", top.press_popupOptions_ReStart);
		Ui.Button("OptionsMenu", options.transform, "Menu", top.press_popupOptions_GoToMenu);
		Ui.Button("OptionsShop", options.transform, "Shop", top.press_popupOptions_GoToShop);
		top.soundText = Ui.Button("OptionsSound", options.transform, "Sound: On", top.press_Sound).GetComponentInChildren<Text>(true);

		GameObject share = Ui.Panel("SharePopup", root, false);
		top.popupFacebook = share;
		Ui.Label("ShareText", share.transform, "Shared on Facebook");
		Ui.Button("ShareResume", share.transform, "Resume", top.press_popupOptions_ResumeFacebook);

		// Teemo's skills: a button with its count, and a "+" marker shown when none are left.
		GameObject skills = Ui.Panel("Skills", root);
		skill_timo_controller skillCtrl = skills.AddComponent<skill_timo_controller>();
		skillCtrl.LevelText = Ui.Label("LevelText", root);
		skillCtrl.Add_skill = new GameObject[5];
		Text[] counts = new Text[5];
		UnityAction[] presses = { skillCtrl.press_skill_1, skillCtrl.press_skill_2,
			skillCtrl.press_skill_3, skillCtrl.press_skill_4, skillCtrl.press_skill_5 };
		for (int i = 0; i < 5; i++) {
			Button b = Ui.Button("Skill" + (i + 1), skills.transform, skillNames[i], presses[i]);
			counts[i] = Ui.Label("Skill" + (i + 1) + "Num", b.transform);
			counts[i].gameObject.AddComponent<SetTextSkillTimoAtStartGame>().id_order = skillOrder[i];
			skillCtrl.Add_skill[i] = Ui.Label("AddSkill" + (i + 1), b.transform, "+").gameObject;
		}
		skillCtrl.text_skill_1 = counts[0];
		skillCtrl.text_skill_2 = counts[1];
		skillCtrl.text_skill_3 = counts[2];
		skillCtrl.text_skill_4 = counts[3];
		skillCtrl.text_skill_5 = counts[4];
		skillCtrl.prefab_skill_1 = Resources.Load("Skill/TimoSkill1") as GameObject;
		skillCtrl.prefab_skill_2 = Resources.Load("Skill/TimoSkill2") as GameObject;
		skillCtrl.prefab_skill_3 = Resources.Load("Skill/TimoSkill3") as GameObject;
		skillCtrl.prefab_skill_4 = Resources.Load("Skill/TimoSkill4") as GameObject;
		skillCtrl.prefab_skill_5 = Resources.Load("Skill/TimoSkill5") as GameObject;
		// The skill shop: both its OK and Close resume the battle (showPopupBuySkill sets them).
		skillCtrl.skilltable = SkillTable(root);
		skillCtrl.skkk = skillCtrl.skilltable.GetComponent<TeemoSkillTable>();

		// Hero info, opened by the upgrade panel's info button.
		GameObject info = Ui.Panel("HeroInfoTable", root, false);
		HeroInfoTable table = info.AddComponent<HeroInfoTable>();
		table.avatar = Ui.Picture("HeroInfoAvatar", info.transform);
		table.lb_name = Ui.Label("HeroInfoName", info.transform);
		table.lb_level = Ui.Label("HeroInfoLevel", info.transform);
		table.lb_damage = Ui.Label("HeroInfoDamage", info.transform);
		table.lb_speed = Ui.Label("HeroInfoSpeed", info.transform);
		table.lb_range = Ui.Label("HeroInfoRange", info.transform);
		table.lb_info = Ui.Label("HeroInfoText", info.transform);
		table.lb_skill = Ui.Label("HeroInfoSkill", info.transform);
		Ui.Button("HeroInfoClose", info.transform, "Close", table.close);
		foreach (GameObject o in Host.SceneObjects) {
			GridController grid = o.GetComponent<GridController>();
			if (grid != null) {
				grid.popupHeroInfo = info;
			}
		}

		// Rate popup, shown 3 s after a win until the player rates.
		GameObject rate = Ui.Panel("RatePopup", root, false);
		RatePopup ratePopup = rate.AddComponent<RatePopup>();
		Ui.Label("RateText", rate.transform, "Do you like the game? Rate it!");
		ratePopup.RateButton = Ui.Button("RateBtn", rate.transform, "Rate", ratePopup.Rate);
		ratePopup.RemindButton = Ui.Button("RemindBtn", rate.transform, "Later", ratePopup.Close);
		ratePopup.CloseButton = Ui.Button("RateClose", rate.transform, "Close", ratePopup.Close);
		ui.panelRate = rate;

		GameObject aixi = Ui.Panel("AixiGiftPanel", root, false);
		Ui.Label("AixiGiftText", aixi.transform, "Gift: the hero Aixi joins you!");
		Ui.Button("AixiGiftClose", aixi.transform, "OK", ui.pressClosePanelAixiGift);
		ui.panelAixiGift = aixi;

		// The clock runs from the start of the level (its isPlaying is set in the scene).
		clock time = Ui.Label("Clock", root, "00:00").gameObject.AddComponent<clock>();
		time.isPlaying = true;

		GameObject end = Ui.Panel("EndGamePanel", root);
		EndGamePanel endPanel = end.AddComponent<EndGamePanel>();
		endPanel.star = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			endPanel.star[i] = Ui.Label("EndStar" + (i + 1), end.transform, "*").gameObject;
			endPanel.star[i].SetActive(false);
		}
		Ui.Button("EndHome", end.transform, "Home", endPanel.GoHome);
		Ui.Button("EndReplay", end.transform, "Replay", endPanel.Replay);
		Ui.Button("EndNext", end.transform, "Next", endPanel.NextLevel);
	}
}
