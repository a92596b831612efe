using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle (Gameplay2) through the player: level 1-1 won with two heroes and lost with none, each
/// hero kind's attack and skill, building / upgrading / selling, targets and items, and the rules
/// beneath (paths and cells from the map, stars, coins, the next wave).
/// </summary>
public class BattleTests
{
	static bool Has(string name)
	{
		foreach (GameObject go in Host.SceneObjects)
			if (go.name == name && go.activeInHierarchy)
				return true;
		return false;
	}

	static GridItemModel Cell(int x, int y)
	{
		return GridController.instance.data[x, y];
	}

	/// <summary>Level 1-3 (map2: two paths, the tower, items, a hidden hero), unlocked by winning 1-1 and 1-2.</summary>
	static void StartLevel3()
	{
		Game.Start("Gameplay2");
		Game.Run("wait 1", "key W", "click WinNext", "wait 1", "key W", "click WinNext", "wait 1");
	}

	[Fact]
	public void FreshSaveWinsLevel1WithTwoHeroesThenPlaysLevel2()
	{
		Game.Start("Gameplay2");
		string start = Game.Run("wait 1", "show");
		Assert.Contains("text Wave: 01/03", start);
		Assert.Contains("text Mushroom: 110", start);
		Assert.Contains("mesh TimoHP: 10", start);
		Assert.Contains("  PPPPPP.........", start);

		string built = Game.Run("tap 4 3", "click heroBtn40011", "tap 6 5", "click heroBtn40011", "tap 4 4", "click heroBtn40011", "show");
		Assert.Contains("text Mushroom: 10", built);
		Assert.Contains("  ....HP..I......", built);
		Assert.Contains("  .....PH.....TT.", built);
		Assert.Contains("  .....P.........", built);
		Assert.Equal(Color.gray, GridController.instance.addHeroPanel.FindChild("heroBtn40011").GetComponent<UnityEngine.UI.Image>().color);

		// x2: wave 1 is killed, wave 2 comes, and the last wave's end wins.
		string wave2 = Game.Run("click SpeedBtn", "wait 10", "show");
		Assert.Contains("text Wave: 02/03", wave2);
		Assert.Equal(10, GridController.instance.teemoHP);
		Assert.True(GridController.instance.CurrentMushroom > 10);
		string win = Game.Run("wait 12", "show");
		Assert.Contains("panel WinPopup", win);
		Assert.Contains("text Star3: *", win);
		Assert.True(Has("zzGift40021"));
		Assert.Contains(40021, HeroManage.Instance.ownHero);
		Assert.Equal(3, StUserMap.Instance.GetListStUserMapLevels(0)[0].Ranking);
		Assert.Equal(0, StUserMap.Instance.GetListStUserMapLevels(0)[1].Ranking);

		string next = Game.Run("click WinNext", "wait 1", "show");
		Assert.Contains("text Wave: 01/05", next);
		Assert.Contains("Map 1.2", next);
		Assert.Contains(40021, HeroManage.Instance.heroList);
	}

	[Fact]
	public void NoHeroesLoseLevel1()
	{
		Game.Start("Gameplay2");
		string s = Game.Run("wait 1", "click SpeedBtn", "wait 50", "show");
		Assert.Contains("panel FailPopup", s);
		Assert.Contains("mesh TimoHP: 0", s);
		Assert.Contains("timeScale 0", s);
		// 1-1 gives no fail coins.
		Assert.DoesNotContain("GiftCoinFail", s);
		Assert.Equal(0, StUserMap.Instance.GetListStUserMapLevels(0)[0].Ranking);
	}

	[Fact]
	public void EachHeroKindKillsWithItsAttackAndItsSkill()
	{
		// Kinds 4001x..4008x: the AttackModel type of the normal attack and of the skill.
		int[] normal = { 0, 0, 4, 0, 6, 0, 0, 3 };
		int[] skill = { 3, 2, 3, 5, 1, 4, 6, 7 };
		// The skill's buff type (Skill.csv): 1 slow, 2 freeze, 3 shock, 4 burn.
		int[] buff = { 4, 1, 3, 0, 3, 2, 4, 0 };
		for (int k = 0; k < 8; k++) {
			int id = 40011 + 10 * k;
			foreach (bool isSkill in new bool[] { false, true }) {
				Game.Start("SelectWorld");
				HeroManage.Instance.addUseHero(id);
				HeroManage.Instance.addUseHero(40011);
				// Suolaka rolls the other way round: a hit of the roll is its normal attack, a miss
				// buffs a hero beside it.
				if (id == 40081)
					HeroData.Instance.getHeroById(id).skillper = isSkill ? 0f : 0.99f;
				else
					HeroData.Instance.getHeroById(id).skillper = isSkill ? 1f : 0f;
				int buffType = isSkill ? buff[k] : 0;
				// Monsters that outlive the hit show the skill's effect.
				if (buffType > 0)
					foreach (Monster m in MonsterData.Instance.MonsterList)
						m.hp *= 100;
				Host.LoadScene("Gameplay2");
				Game.Run("wait 1", "click SpeedBtn");
				GridController.instance.CurrentMushroom = 500;
				Game.Run("tap 4 3", "click heroBtn" + id);
				// The buff skill needs a hero beside it.
				if (id == 40081 && isSkill)
					Game.Run("tap 4 4", "click heroBtn40011");
				int before = GridController.instance.CurrentMushroom;
				HashSet<int> types = new HashSet<int>();
				bool buffed = false, effect = false;
				for (int f = 0; f < 60 * 12; f += 5) {
					Host.Step(5);
					foreach (GameObject go in Host.SceneObjects) {
						AttackModel atk = go.GetComponent<AttackModel>();
						if (atk != null && go.activeInHierarchy && go.transform.parent.name == id + "_Atk")
							types.Add(atk.type);
					}
					foreach (HeroModel hero in GridController.instance.heroList)
						buffed |= hero != null && hero.buffFromSoulakaDam > 1;
					foreach (MonsterModel monster in GridController.instance.monsterList)
						effect |= monster != null && new bool[] { false, monster.isSlow, monster.isSlowFull, monster.isShocking, monster.isBurning }[buffType];
				}
				int expected = isSkill ? skill[k] : normal[k];
				Assert.True(types.SetEquals(new int[] { expected }), id + (isSkill ? " skill " : " attack ") + string.Join(",", types));
				if (expected == 7)
					Assert.True(buffed);
				else if (buffType > 0)
					Assert.True(effect, id + " buff type " + buffType);
				else
					Assert.True(GridController.instance.CurrentMushroom >= before + 5, id + " killed nothing");
			}
		}
	}

	[Fact]
	public void TowerItemsTargetsUpgradeAndSell()
	{
		StartLevel3();
		GridController grid = GridController.instance;
		grid.CurrentMushroom = 500;

		// The tower (2 x 2) sells for its price and frees its cells.
		string tower = Game.Run("tap 5 5", "show");
		Assert.Contains("button SellBtn: 100", tower);
		Assert.DoesNotContain("UpgradeBtn", tower);
		Game.Run("click SellBtn");
		Assert.Equal(600, grid.CurrentMushroom);
		Assert.Equal(GridItemModel.Type.NONE, Cell(4, 4).type);
		Assert.Equal(GridItemModel.Type.NONE, Cell(5, 5).type);

		// Build, upgrade to level 3 (Max), sell for the level-3 price.
		Game.Run("tap 6 4", "click heroBtn40011");
		Assert.Equal(550, grid.CurrentMushroom);
		string up = Game.Run("tap 6 4", "show");
		Assert.Contains("button UpgradeBtn: 60", up);
		Assert.Contains("button SellBtn: 25", up);
		string max = Game.Run("click UpgradeBtn", "tap 6 4", "click UpgradeBtn", "tap 6 4", "show");
		Assert.Equal(40013, Cell(6, 4).id);
		Assert.Equal(410, grid.CurrentMushroom);
		Assert.Contains("button MaxBtn: Max", max);
		Assert.Contains("button SellBtn: 95", max);
		Assert.DoesNotContain("UpgradeBtn", max);
		Game.Run("click SellBtn");
		Assert.Equal(505, grid.CurrentMushroom);
		Assert.Equal(GridItemModel.Type.NONE, Cell(6, 4).type);

		// Too few mushrooms builds nothing.
		grid.CurrentMushroom = 40;
		Game.Run("tap 6 4", "click heroBtn40011");
		Assert.Equal(GridItemModel.Type.NONE, Cell(6, 4).type);
		grid.CurrentMushroom = 500;

		// A tapped item is the target; a tapped empty path shows the ban symbol and clears it.
		Game.Run("tap 7 4");
		Assert.Same(Cell(7, 4), grid.atkTarget);
		Assert.True(GamePlayController.instance.locationTarget.activeSelf);
		Game.Run("tap 9 4");
		Assert.Null(grid.atkTarget);
		Assert.False(GamePlayController.instance.locationTarget.activeSelf);
		Assert.True(Has("block(Clone)"));

		// Heroes beside the targeted item break it: it pays and its hidden hero joins.
		Game.Run("tap 7 4", "tap 6 4", "click heroBtn40011", "tap 8 4", "click heroBtn40011", "click SpeedBtn");
		int before = grid.CurrentMushroom;
		Game.Run("wait 8");
		Assert.Equal(GridItemModel.Type.HERO, Cell(7, 4).type);
		Assert.Equal(40031, Cell(7, 4).id);
		Assert.Contains(Cell(7, 4).refGameObject.GetComponent<HeroModel>(), grid.heroList);
		Assert.True(grid.CurrentMushroom >= before + ItemData.Instance.getItemById(20001).mushroom);
		Assert.Null(grid.atkTarget);
	}

	[Fact]
	public void TappedMonsterIsTheTarget()
	{
		Game.Start("Gameplay2");
		Game.Run("wait 6", "tap 0 2");
		Assert.Equal("100151", GridController.instance.atkTarget.refGameObject.name);
		Assert.Equal("100151", GamePlayController.instance.locationTarget.transform.parent.name);
	}

	[Fact]
	public void MapGivesOrderedPathsAndItsCells()
	{
		StartLevel3();
		List<List<Vector2>> paths = Map.I.ListOfListPath;
		Assert.Equal(2, paths.Count);
		foreach (List<Vector2> path in paths) {
			for (int i = 1; i < path.Count; i++)
				Assert.Equal(1f, Mathf.Abs(path[i].x - path[i - 1].x) + Mathf.Abs(path[i].y - path[i - 1].y));
			Vector2 end = path[path.Count - 1];
			Assert.Equal(GridItemModel.Type.TEEMO, Cell((int)end.x + 1, (int)end.y).type);
		}
		Assert.Equal(new Vector2(2, 0), paths[0][0]);
		// The tower's four cells point at each other; a two-cell item counts its cells.
		Assert.Equal(GridItemModel.Type.TOWER, Cell(4, 4).type);
		Assert.Same(Cell(4, 4).refGameObject, Cell(5, 5).refGameObject);
		Assert.Equal(1, Cell(4, 4).posPartx);
		Assert.Equal(-1, Cell(5, 5).posParty);
		Assert.Equal(2, Cell(12, 1).nuCellObj);
		Assert.Same(Cell(12, 1).refGameObject, Cell(13, 1).refGameObject);
		Assert.Equal("40031", Cell(7, 4).hideHero.name);
		Assert.False(Cell(7, 4).hideHero.activeSelf);

		// The tower fires at the first wave.
		string atk = Cell(4, 4).refGameObject.name + "_Atk";
		bool fired = false;
		for (int f = 0; f < 60 * 10 && !fired; f += 5) {
			Host.Step(5);
			fired = Host.SceneObjects.Exists(go => go.activeInHierarchy && go.GetComponent<AttackModel>() != null && go.transform.parent.name == atk);
		}
		Assert.True(fired);
	}

	[Fact]
	public void StarsCoinsAndRankingOfAWin()
	{
		// Teemo's HP gives the stars: 4 -> 2, 3 -> 1; 1-1 and 1-2 give no coins.
		Game.Start("Gameplay2");
		Game.Run("wait 1");
		GridController.instance.teemoHP = 4;
		string two = Game.Run("key W", "wait 2", "show");
		Assert.Contains("text Star2: *", two);
		Assert.DoesNotContain("Star3", two);
		Assert.DoesNotContain("GiftCoinWin", two);
		Assert.Equal(2, StUserMap.Instance.GetListStUserMapLevels(0)[0].Ranking);
		Game.Run("click WinNext", "wait 1");
		GridController.instance.teemoHP = 3;
		Game.Run("key W", "click WinNext", "wait 1");
		Assert.Equal(1, StUserMap.Instance.GetListStUserMapLevels(0)[1].Ranking);

		// 1-3 first won with 7 HP: 3 stars, 3 coins; won again with fewer stars: no coins, best kept.
		int coins = HeroManage.COIN;
		GridController.instance.teemoHP = 7;
		string three = Game.Run("key W", "wait 2", "show");
		Assert.Contains("text Star3: *", three);
		Assert.Contains("+3 coins", three);
		Assert.Equal(coins + 3, HeroManage.COIN);
		StUserMap.Instance.CurrentMapLevel = 2;
		Host.LoadScene("Gameplay2");
		Game.Run("wait 1");
		GridController.instance.teemoHP = 5;
		string again = Game.Run("key W", "show");
		Assert.Contains("+0 coin", again);
		Assert.Equal(coins + 3, HeroManage.COIN);
		Assert.Equal(3, StUserMap.Instance.GetListStUserMapLevels(0)[2].Ranking);
	}

	[Fact]
	public void FailCoinsOnlyPastHalfTheWaves()
	{
		StartLevel3();
		GridController.instance.FailLevel();
		Assert.Contains("text GiftCoinFail: Gift coin ( >50% number waves): +0 coin", Game.Run("show"));
		int coins = HeroManage.COIN;
		typeof(GridController).GetField("currentWave", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GridController.instance, 3);
		GridController.instance.FailLevel();
		Assert.Contains("+1 coin", Game.Run("show"));
		Assert.Equal(coins + 1, HeroManage.COIN);
	}
}
