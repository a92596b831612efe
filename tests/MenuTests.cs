/*
 * Walks the menu scenes as a player: worlds and levels unlock by saved progress, the hero and
 * skill tables buy with coins, the coin shop pays only for an accepted purchase, the background
 * tiles itself, and Escape quits from world select. Each test starts from fresh prefs.
 * Game.Restart keeps the saved progress, so progress set through setInfoMapLevelId shows up on the
 * buttons after a restart.
 */
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// Menus: world select, level select, hero table, skill shop, coin shop, background, back key.
public class MenuTests
{
	[Fact]
	public void WorldOpensOnlyOnceThePreviousIsPassed()
	{
		// World 2 is locked on a fresh save, so its click stays on SelectWorld; world 1 opens
		// level select with CurrentWorldLevel 0.
		Game.Start("SelectWorld");
		Game.Run("click World2Btn");
		Assert.Equal("SelectWorld", Application.loadedLevelName);
		Game.Run("click World1Btn");
		Assert.Equal("SelectIndex", Application.loadedLevelName);
		Assert.Equal(0, StUserMap.Instance.CurrentWorldLevel);

		// Recording a result for level index 19 of world 0, the last of its 20 buttons, opens
		// world 2 after the restart while world 3 stays closed.
		StUserMap.Instance.setInfoMapLevelId(0, 19, 0, 1);
		Game.Restart("SelectWorld");
		Game.Run("click World3Btn");
		Assert.Equal("SelectWorld", Application.loadedLevelName);
		Game.Run("click World2Btn");
		Assert.Equal("SelectIndex", Application.loadedLevelName);
		Assert.Equal(1, StUserMap.Instance.CurrentWorldLevel);
	}

	[Fact]
	public void LevelSelectShowsProgressAndOpensUnlockedLevels()
	{
		Game.Start("SelectWorld");
		// A two-star result on the first level shows level 1 unlocked with Star2, level 2 current
		// and level 3 locked.
		StUserMap.Instance.setInfoMapLevelId(0, 0, 0, 2);
		string shown = Game.Run("click World1Btn", "show");
		Assert.Equal(20, Host.SceneObjects.Count(o => o.name == "BtnLevel"));
		Assert.Contains("button BtnLevel: 1 [level_unlocked] Star2\n", shown);
		Assert.Contains("button BtnLevel: 2 [level_current]\n", shown);
		Assert.Contains("button BtnLevel: 3 [level_locked]\n", shown);

		// A locked level opens no hero table; the current one opens it and sets CurrentMapLevel to
		// its zero-based index 1.
		shown = Game.Run("click BtnLevel 3", "show");
		Assert.DoesNotContain("panel HeroTable", shown);
		shown = Game.Run("click BtnLevel 2", "show");
		Assert.Contains("panel HeroTable", shown);
		Assert.Equal(1, StUserMap.Instance.CurrentMapLevel);

		Game.Run("click BtnBack");
		Assert.Equal("SelectWorld", Application.loadedLevelName);
		// Escape on level select goes back to world select instead of quitting.
		Game.Run("click World1Btn", "key Escape");
		Assert.Equal("SelectWorld", Application.loadedLevelName);
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void HeroTablePicksAtMostFiveAndBuysOnlyWithEnoughCoins()
	{
		Game.Start("SelectWorld");
		Game.Run("click World1Btn", "click BtnLevel");
		// The default pick put back: OK opens nothing until a hero is picked again.
		Assert.DoesNotContain("panel TeemoSkillTable", Game.Run("click Hero40011", "click HeroOkBtn", "show"));
		Assert.Empty(HeroManage.Instance.heroList);
		// The grid's arrows follow the scroll.
		Assert.Contains("text ArrowNext", Game.Run("show"));
		// In the middle of the scroll both arrows show; at the far end ArrowNext goes away.
		string shown = Game.Run("move HeroScroll -500 0", "show");
		Assert.Contains("text ArrowBack", shown);
		Assert.Contains("text ArrowNext", shown);
		Assert.DoesNotContain("text ArrowNext", Game.Run("move HeroScroll -800 0", "show"));

		BuyHero hero = BuyHeroData.Instance.getBuyHeroById(40021);
		// One coin short buys nothing; exactly the price buys the hero and leaves 0.
		HeroManage.COIN = hero.price - 1;
		Game.Run("click Hero40021");
		Assert.DoesNotContain(40021, HeroManage.Instance.ownHero);
		HeroManage.COIN = hero.price;
		Game.Run("click Hero40021");
		Assert.Contains(40021, HeroManage.Instance.ownHero);
		Assert.Equal(0, HeroManage.COIN);

		// Every buyable hero is owned and clicked, yet the picked list stops at five.
		foreach (BuyHero h in BuyHeroData.Instance.BuyHeroList)
		{
			HeroManage.Instance.addOwnHero(h.heroId);
			Game.Run("click Hero" + h.heroId);
		}
		Assert.Equal(5, HeroManage.Instance.heroList.Count);

		Assert.Contains("panel TeemoSkillTable", Game.Run("click HeroOkBtn", "show"));
		// Closing the skill table returns to the hero table, and its close button hides that too.
		Assert.DoesNotContain("panel HeroTable", Game.Run("click SkillCloseBtn", "click HeroCloseBtn", "show"));
	}

	[Fact]
	public void SkillShopBuysWithEnoughCoinsAndOkStartsTheBattle()
	{
		Game.Start("SelectWorld");
		Game.Run("click World1Btn", "click BtnLevel", "click HeroOkBtn");
		int price = BuySkillData.Instance.getBuySkillById(82001).price;
		HeroManage.COIN = price - 1;
		// One coin short leaves the starting count of 1; the paid click raises it to 2 and spends
		// every coin.
		Game.Run("click BuySkill82001");
		Assert.Equal(1, HeroManage.Instance.teemoSkillNum[1]);
		HeroManage.COIN = price;
		string shown = Game.Run("click BuySkill82001", "show");
		Assert.Contains("text SkillNum82001: 2", shown);
		Assert.Equal(0, HeroManage.COIN);
		// The hero table under it shows the coins that are left.
		Assert.Contains("text HeroCoin: 0", shown);

		Game.Run("click SkillOkBtn");
		Assert.Equal("Gameplay2", Application.loadedLevelName);
	}

	[Fact]
	public void CoinPackIsUnpaidAndSaysSo()
	{
		Game.Start("SelectIndex");
		int coins = HeroManage.COIN;
		string shown = Game.Run("click BtnCoinShop", "click BuyCoin1", "show");
		// Without an accepted payment the pack shows a failure and the coins are unchanged.
		Assert.Contains("Purchase failed", shown);
		Assert.Equal(coins, HeroManage.COIN);
	}

	[Fact]
	public void PaidCoinPackAddsItsCoins()
	{
		Game.Start("SelectIndex");
		int coins = HeroManage.COIN;
		// Reset in finally so later tests see payments fail again.
		Unibiller.testPaymentAccepted = true;
		try
		{
			Game.Run("click BtnCoinShop", "click BuyCoin3");
		}
		finally
		{
			Unibiller.testPaymentAccepted = false;
		}
		// The pack's coin amount is read from the info text of exchange entry 1003.
		Assert.Equal(coins + int.Parse(exchangeData.Instance.getexchangeById(1003).info), HeroManage.COIN);
	}

	[Fact]
	public async Task BackgroundRepeatsFlippedUpToItsDistance()
	{
		Game.Start("SelectWorld");
		Game.Run("send BgRepeatManager GenerateBgRepeatManager");
		GameObject[] copies = Host.SceneObjects.Where(o => o.name == "BgRepeat").ToArray();
		// Four copies are spaced 1024 apart, and each is mirrored against the one before through
		// alternating localScale.x.
		Assert.Equal(new float[] { 0, 1024, 2048, 3072 }, copies.Select(o => o.transform.localPosition.x));
		Assert.Equal(new float[] { -1, 1, -1, 1 }, copies.Select(o => o.transform.localScale.x));

		// No interval, or no prefab: at most one copy, and it returns.
		BgRepeatManager bg = Host.SceneObjects.Find(o => o.name == "BgRepeatManager").GetComponent<BgRepeatManager>();
		bg.distanceInterval = 0;
		Task run = Task.Run(bg.GenerateBgRepeatManager);
		// Each call runs on a worker with a five-second limit, so a loop that never ends fails the
		// test instead of hanging it.
		Assert.Same(run, await Task.WhenAny(run, Task.Delay(5000)));
		bg.oBgRepeatPrefab = null;
		run = Task.Run(bg.GenerateBgRepeatManager);
		Assert.Same(run, await Task.WhenAny(run, Task.Delay(5000)));
		// Together the two calls add a single copy, taking the count from four to five.
		Assert.Equal(5, Host.SceneObjects.Count(o => o.name == "BgRepeat"));
	}

	[Fact]
	public void EscapeOnWorldSelectQuits()
	{
		Game.Start("SelectWorld");
		Assert.False(Host.QuitRequested);
		Game.Run("key Escape");
		// Escape on world select asks the host to quit.
		Assert.True(Host.QuitRequested);
	}
}
