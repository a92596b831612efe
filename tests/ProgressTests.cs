using UnityEngine;
using Xunit;

/// <summary>
/// Saved progress through the game's own classes, each test on a fresh PlayerPrefs file; a restart
/// is Game.Reload (statics cleared, PlayerPrefs read again from the file).
/// </summary>
public class ProgressTests
{
	public ProgressTests()
	{
		Game.FreshPrefs();
		Game.Reload();
	}

	// As GridController.winLevel saves a won level.
	static void Win(int world, int level, int stars)
	{
		StUserMap.Instance.CurrentWorldLevel = world;
		StUserMap.Instance.CurrentMapLevel = level;
		StUserMap.Instance.setInfoMapLevelId2(stars);
	}

	static int[] Rankings(int world, int count)
	{
		int[] result = new int[count];
		for (int i = 0; i < count; i++)
			result[i] = StUserMap.Instance.getUserMapLevelById(world, i).Ranking;
		return result;
	}

	[Fact]
	public void AWinUnlocksTheNextLevelOnlyFromTheHighestUnlockedOne()
	{
		Assert.Equal(new[] { 0, -1, -1 }, Rankings(0, 3));
		Win(0, 0, 2);
		Assert.Equal(new[] { 2, 0, -1 }, Rankings(0, 3));
		Win(0, 0, 3);
		Assert.Equal(new[] { 3, 0, -1 }, Rankings(0, 3));
		Assert.Equal(1, StUserMap.Instance.getTotalRankingVangByWordID(0));
	}

	[Fact]
	public void TheLastLevelsWinPassesTheWorld()
	{
		for (int i = 0; i < 19; i++)
			Win(0, i, 1);
		Assert.Equal(0, StUserMap.Instance.getMaxPassedMapWordId());
		Win(0, 19, 2);
		Assert.Equal(1, StUserMap.Instance.getMaxPassedMapWordId());
		// The win popup moves play on to the next world's first level.
		StUserMap.Instance.NextLevel();
		Assert.Equal(new[] { 1, 0 }, new[] { StUserMap.Instance.CurrentWorldLevel, StUserMap.Instance.CurrentMapLevel });
	}

	[Fact]
	public void WithEveryWorldPassedALevelStillOpensTheHeroTable()
	{
		for (int w = 0; w < 3; w++)
			Win(w, 19, 1);
		// Every world passed: the totals take all three worlds, one bronze level each.
		Assert.Equal(3, StUserMap.Instance.getTotalStar());
		Assert.Equal(60, StUserMap.Instance.getTotalLevel());
		Game.Restart("SelectIndex");
		Game.Run("click BtnLevel 20");
		Assert.True(Host.SceneObjects.Find(go => go.name == "HeroTable").activeSelf);
	}

	[Fact]
	public void CoinsHeroesAndSkillsComeBackAfterARestart()
	{
		HeroManage heroes = HeroManage.Instance;
		int coins = HeroManage.COIN;
		int poison = heroes.teemoSkillNum[2], shield = heroes.teemoSkillNum[4];
		HeroManage.COIN += 5;
		// Gifts may name a hero twice: it is owned and picked once.
		heroes.addOwnHero(40021);
		heroes.addOwnHero(40021);
		heroes.addUseHero(40021);
		heroes.addUseHero(40021);
		heroes.PlusTeemoSkill(83001);
		heroes.UseTeemoSkill(85001);

		Game.Reload();
		heroes = HeroManage.Instance;
		Assert.Equal(coins + 5, HeroManage.COIN);
		Assert.Equal(new[] { 40011, 40021 }, heroes.ownHero);
		Assert.Equal(new[] { 40011, 40021 }, heroes.heroList);
		Assert.Equal(new[] { poison + 1, shield - 1 }, new[] { heroes.teemoSkillNum[2], heroes.teemoSkillNum[4] });
	}
}
