/*
 * Drives a new player's level 1-1 through typed commands and checks what the controls do to time
 * scale, skill counts, coins and the loaded scene. Battle points Host.LogHandler at the shared
 * static logs list, so every Debug.Log line is captured for the share, ads, rate and analytics
 * tests to search. Dispose puts console output back after each test, so the capture does not carry
 * into other test classes. Find and Text see only active objects, so a null from Find is how a
 * test asserts that a popup or button is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Battle controls: hero info, Teemo skills and their shop, top bar, share, ads, rate, analytics,
// popups, clock, end panel.
public class ControlsTests : IDisposable
{
	/// <summary>
	/// Static so the static helpers can fill it; Battle clears it first, so it holds only the
	/// current test's lines.
	/// </summary>
	static List<string> logs = new List<string>();

	/// <summary>
	/// xUnit calls Dispose after each test, restoring the console handler that Battle replaced.
	/// </summary>
	public void Dispose()
	{
		Host.LogHandler = Console.WriteLine;
	}

	// Level 1-1 of a new player, its Debug.Log lines kept in logs.
	static void Battle()
	{
		// Cleared before redirecting and redirected before Game.Start, so lines from earlier tests
		// are dropped and lines from the scene's first step are kept.
		logs.Clear();
		Host.LogHandler = logs.Add;
		Game.Start("Gameplay2");
	}

	/// <summary>
	/// Returns the first active object with that name, or null; an inactive copy counts as absent.
	/// </summary>
	static GameObject Find(string name)
	{
		return Host.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>
	/// Throws when no active object has the name, because Find's null is dereferenced.
	/// </summary>
	static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	[Fact]
	public void HeroInfoPausesShowsBuffedDamageAndCloseResumes()
	{
		Battle();
		Game.Run("tap 4 3", "click heroBtn40011", "tap 4 3");
		// Set after building so the info panel shows a multiplied damage; for an atkPower of 10 it
		// would read "Damage: 15 (+5)".
		GridController.instance.heroList[0].buffFromTimoDam = 1.5f;
		Assert.Contains("panel HeroInfoTable", Game.Run("click InfoBtn", "show"));
		Assert.Equal(0f, Time.timeScale);
		Hero hero = HeroData.Instance.getHeroById(40011);
		// The shown value is truncated to int after multiplying, and the bonus is that truncated
		// value minus the base attack power.
		Assert.Equal("Damage: " + (int)(hero.atkPower * 1.5f) + " (+" + ((int)(hero.atkPower * 1.5f) - hero.atkPower) + ")", Text("HeroInfoDamage"));
		Assert.DoesNotContain("panel HeroInfoTable", Game.Run("click HeroInfoClose", "show"));
		Assert.Equal(1f, Time.timeScale);

		// A pause made by the button survives the popup.
		Game.Run("click PauseBtn", "tap 4 3", "click InfoBtn", "click HeroInfoClose");
		// Closing the popup restores the pause that was in force before it, not a speed of 1.
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TeemoSkillsDoTheirEffectsAndCountsDrop()
	{
		Battle();
		// The wait lets wave 1 spawn, so monsterList[0] exists as a target for the skills.
		Game.Run("tap 4 3", "click heroBtn40011", "wait 7");
		GridController grid = GridController.instance;
		MonsterModel monster = grid.monsterList[0];

		// Choosing a skill pauses until UseSkill confirms it; a fresh save holds one of each
		// skill, so the count drops to 0 and its add button appears.
		Game.Run("click Skill3");
		Assert.Equal(0f, Time.timeScale);
		Game.Run("click UseSkill");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(monster.isWind);
		Assert.Equal("0", Text("Skill3Num"));
		Assert.NotNull(Find("AddSkill3"));

		Game.Run("click Skill4", "click UseSkill");
		Assert.True(monster.isToxic);
		Game.Run("click Skill2", "click UseSkill");
		Assert.Equal(1.5f, grid.heroList[0].buffFromTimoDam);
		// The damage buff from Skill2 ends within ten seconds; 10.1 steps just past that, and
		// buffFromTimoDam is back to 1.
		Game.Run("wait 10.1");
		Assert.Equal(1f, grid.heroList[0].buffFromTimoDam);

		Game.Run("click Skill1", "click UseSkill");
		// While Skill1 is active, a hit from minusTeemmo costs no HP.
		int hp = grid.teemoHP;
		grid.minusTeemmo();
		Assert.Equal(hp, grid.teemoHP);

		int monsters = grid.monsterList.Count;
		Game.Run("click Skill5", "click UseSkill");
		Assert.True(grid.monsterList.Count < monsters);
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, HeroManage.Instance.teemoSkillNum);

		// None left: the shop opens paused; a bought skill shows when it resumes.
		Assert.Contains("panel TeemoSkillTable", Game.Run("click Skill5", "show"));
		// With none left, the click opens the shop instead of the UseSkill confirmation, and play
		// stays paused.
		Assert.Null(Find("UseSkill"));
		Assert.Equal(0f, Time.timeScale);
		// Coins set to exactly the price, the least that buys one.
		HeroManage.COIN = BuySkillData.Instance.getBuySkillById(81001).price;
		Game.Run("click BuySkill81001", "click SkillOkBtn");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("1", Text("Skill5Num"));
		Assert.Null(Find("AddSkill5"));
	}

	[Fact]
	public void PoisonAgainDealsOnlyItsOwnDamageAndADoubleKillPaysOnce()
	{
		Battle();
		// Every monster's hp is scaled by 100, so the poison never kills and its full damage can
		// be measured.
		foreach (Monster m in MonsterData.Instance.MonsterList)
			m.hp *= 100;
		// Gives two uses of the poison skill 83001 that Skill4 fires.
		HeroManage.Instance.teemoSkillNum[2] = 2;
		Game.Run("wait 7");
		MonsterModel monster = GridController.instance.monsterList[0];
		HealthBarController health = monster.GetComponentInChildren<HealthBarController>();
		// 83001: 150 over 5 s, each time.
		foreach (int use in new[] { 1, 2 }) {
			float hp = health.current;
			// Six seconds covers the whole five-second poison; the 149 to 151 range allows for
			// float rounding, and the second pass checks that a reapplied poison deals only its
			// own 150.
			Game.Run("click Skill4", "click UseSkill", "wait 6");
			Assert.InRange(hp - health.current, 149f, 151f);
		}

		// Burning and poison both lethal in one frame: one kill, paid once.
		int mushrooms = GridController.instance.CurrentMushroom;
		// Both effects are applied before a single step, so each is lethal in the same frame; the
		// gain must equal exactly one reward of monster 100151.
		monster.burning(5, 1e6f);
		monster.timoSkill(83001, 100000000, 5);
		Host.Step(1);
		Assert.Equal(mushrooms + MonsterData.Instance.getMonsterById(100151).mushroom, GridController.instance.CurrentMushroom);
	}

	[Fact]
	public void TopBarPausesChangesSpeedAndRunsOptions()
	{
		Battle();
		// SpeedBtn toggles between 1 and 2.
		Game.Run("click SpeedBtn");
		Assert.Equal(2f, Time.timeScale);
		// Speed does nothing while paused; resuming brings back x2.
		Game.Run("click PauseBtn", "click SpeedBtn");
		Assert.Equal(0f, Time.timeScale);
		Game.Run("click PauseBtn");
		Assert.Equal(2f, Time.timeScale);
		Game.Run("click SpeedBtn");
		Assert.Equal(1f, Time.timeScale);

		Assert.Contains("panel OptionsPopup", Game.Run("click OptionsBtn", "show"));
		Assert.Equal(0f, Time.timeScale);
		// The click flips GS.isSoundOn and the button label together; a second click turns sound
		// back on.
		Game.Run("click OptionsSound");
		Assert.Equal("Sound: Off", Find("OptionsSound").GetComponentInChildren<Text>().text);
		Assert.False(GS.isSoundOn);
		Game.Run("click OptionsSound");
		Assert.Equal("Sound: On", Find("OptionsSound").GetComponentInChildren<Text>().text);
		Game.Run("click OptionsResume");
		Assert.Equal(1f, Time.timeScale);

		// The shop opened from options resumes play at 1 when closed.
		Assert.Contains("panel TeemoSkillTable", Game.Run("click OptionsBtn", "click OptionsShop", "show"));
		Game.Run("click SkillCloseBtn");
		Assert.Equal(1f, Time.timeScale);

		// Restart reloads Gameplay2 with new controller instances, checked by reference, and does
		// not keep the pause of the options popup.
		UIController before = UIController.instance;
		Game.Run("click OptionsBtn", "click OptionsRestart");
		Assert.Equal("Gameplay2", Application.loadedLevelName);
		Assert.NotSame(before, UIController.instance);
		Assert.Equal(1f, Time.timeScale);
		// Leaving to the menu loads SelectIndex, again unpaused.
		Game.Run("click OptionsBtn", "click OptionsMenu");
		Assert.Equal("SelectIndex", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ShareFreezesSharesAndKeepsAButtonPause()
	{
		Battle();
		Assert.Contains("panel SharePopup", Game.Run("click ShareBtn", "show"));
		// The share is observed only through its log line.
		Assert.Contains(logs, l => l.StartsWith("UM_ShareUtility: shared"));
		Assert.Equal(0f, Time.timeScale);
		Game.Run("click ShareResume");
		Assert.Equal(1f, Time.timeScale);
		Game.Run("click PauseBtn", "click ShareBtn", "click ShareResume");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void AdsBannerOnPauseFullscreenEvery120sRewardedVideoPays()
	{
		Battle();
		Game.Run("click PauseBtn");
		// Pausing shows the banner and resuming hides it.
		Assert.True(StartApp.StartAppWrapper.bannerShown);
		Game.Run("click PauseBtn");
		Assert.False(StartApp.StartAppWrapper.bannerShown);

		// No fullscreen ad in the first 120 s, then at most one each 120 s.
		UIController.instance.checkShowFullAds();
		Assert.DoesNotContain(logs, l => l.StartsWith("StartApp: rewarded"));
		// Moving lastTimeFullAds back by 120 s makes that much time count as elapsed without
		// waiting.
		GS.lastTimeFullAds -= 120f;
		int coins = HeroManage.COIN;
		// The first ad loaded is a rewarded video: watched to the end it pays 2 coins.
		UIController.instance.checkShowFullAds();
		Assert.Equal(coins + 2, HeroManage.COIN);
		Assert.Contains("Rewarded Video Ads", Game.Run("show"));
		Game.Run("click PopupOkBtn");
		Assert.Null(Find("OkPopup(Clone)"));
		StartApp.StartAppWrapper.loadAd();
		UIController.instance.checkShowFullAds();
		// 119 s after the last ad shows nothing; one more second reaches 120 and a fullscreen ad
		// is logged, so the limit is reached at exactly 120.
		GS.lastTimeFullAds -= 119f;
		UIController.instance.checkShowFullAds();
		Assert.DoesNotContain(logs, l => l.StartsWith("StartApp: fullscreen"));
		GS.lastTimeFullAds -= 1f;
		UIController.instance.checkShowFullAds();
		Assert.Contains(logs, l => l.StartsWith("StartApp: fullscreen"));
	}

	[Fact]
	public void RateOpensTheLinkOnceAndCloseHides()
	{
		Battle();
		// The rate popup appears a little over three seconds after a win.
		Assert.Contains("panel RatePopup", Game.Run("key W", "wait 3.1", "show"));
		Game.Run("click RateClose");
		Assert.Null(Find("RatePopup"));
		// Closing leaves IsShowRateGame false, so the popup comes back after the next win.
		Assert.False(StUserInfo.IsShowRateGame);

		Game.Run("click WinNext", "key W", "wait 3.1", "click RateBtn");
		// Rating opens GS.linkRate, logged as OpenURL, and sets the saved flag.
		Assert.Contains("OpenURL " + GS.linkRate, logs);
		Assert.True(StUserInfo.IsShowRateGame);
		// Not even after a restart of the player.
		Game.Restart("Gameplay2");
		Assert.DoesNotContain("panel RatePopup", Game.Run("key W", "wait 3.1", "show"));
	}

	[Fact]
	public void AnalyticsHitsCarryTheLevel()
	{
		Battle();
		Game.Run("key W", "click OptionsBtn", "click OptionsRestart");
		GridController.instance.FailLevel();
		Game.Run("click FailMenu");
		string[] hits = { "Start_small_L_1_01", "Win_small_L_1_01", "Restart_small_L_1_01", "Start_small_L_1_02",
			"Fail_1_small_L_1_02", "OutMenu_small_L_1_02" };
		// All analytics lines are compared in order and count; the restart after the win is tagged
		// with the won level 1-01, while the scene it loads starts as 1-02.
		Assert.Equal(hits.Select(h => "GoogleAnalytics: screen DT2_" + h), logs.Where(l => l.StartsWith("GoogleAnalytics")));
	}

	[Fact]
	public void PopupsRunThePressedCallbackAndClose()
	{
		Battle();
		Transform canvas = Find("Canvas").transform;
		string pressed = "";
		// The callbacks are set after creation but before any click.
		PopupYesNo popup = PopupAlert.createPopUpYesNo("Sure?", "Really", canvas);
		popup.onClickYes = () => pressed += "yes";
		popup.onClickNo = () => pressed += "no";
		Assert.Contains("text Content: Really", Game.Run("show"));
		Game.Run("click PopupYes");
		Assert.Equal("yes", pressed);
		// Each button runs only its own callback, then destroys the popup clone.
		Assert.Null(Find("YesNoPopup(Clone)"));

		popup = PopupAlert.createPopUpYesNo("Sure?", "Really", canvas);
		popup.onClickYes = () => pressed += "yes";
		popup.onClickNo = () => pressed += "no";
		Game.Run("click PopupNo");
		Assert.Equal("yesno", pressed);
		Assert.Null(Find("YesNoPopup(Clone)"));
	}

	[Fact]
	public void ClockCountsDownFromSixAndStopsAtZero()
	{
		Battle();
		// The first reading has no leading zero; after one tick it is two digits, "05:59".
		Assert.Equal("6:00", Text("Clock"));
		Game.Run("wait 1");
		Assert.Equal("05:59", Text("Clock"));
		// Without the battle (whose fail would pause it) it runs to the end.
		UnityEngine.Object.Destroy(GridController.instance.gameObject);
		// Fast-forward: a tenth of the frames.
		Time.timeScale = 10f;
		// 36 s at ten times speed is 360 game seconds, more than the 359 left, so the clock must
		// stop at zero.
		Game.Run("wait 36");
		Assert.Equal("00:00", Text("Clock"));
		Assert.False(clock.instance.isPlaying);
	}

	[Fact]
	public void EndPanelShowsItsStarsOneByOneAndReplayReloads()
	{
		Battle();
		// The end panel shows its stars one at a time: the first after 1 s, the second half a
		// second later.
		Game.Run("wait 1");
		Assert.NotNull(Find("EndStar1"));
		Assert.Null(Find("EndStar2"));
		Game.Run("wait 0.5");
		Assert.NotNull(Find("EndStar2"));
		UIController before = UIController.instance;
		Game.Run("click EndReplay");
		Assert.Equal("Gameplay2", Application.loadedLevelName);
		// Replay reloads the scene: there is a new UIController and the end stars are gone.
		Assert.NotSame(before, UIController.instance);
		Assert.Null(Find("EndStar1"));
	}
}
