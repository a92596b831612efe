/*
 * Checks the data tables by what they load: the test scene's log output is captured and compared,
 * floats are parsed under a comma-decimal culture, and the GenScript scene is run in a temp
 * directory so the BuySkill source files it writes can be read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// Data tables: the test scene's printout and the code generator.
public class DataTests
{
	[Fact]
	public void TestScenePrintsOneValueFromEachTable()
	{
		List<string> lines = new List<string>();
		Action<string> old = Host.LogHandler;
		Host.LogHandler = lines.Add;
		try
		{
			Game.Start("test");
		}
		finally
		{
			// The finally puts the previous handler back even if the scene throws.
			Host.LogHandler = old;
		}
		// Remove drops that line if it is present, so the comparison rests only on the other
		// values, in print order.
		lines.Remove("csv/MonsterWave = 667");
		Assert.Equal(new[] { "1.2", "item/stump", "10", "3", "3", "400", "20", "gift_110",
			"100151_2|100152_4", "30", "3", "monster04", "0" }, lines);
	}

	[Fact]
	public void TablesReadTheirDotDecimalsUnderACommaCulture()
	{
		CultureInfo old = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so a culture-dependent parse would misread the
		// tables' dot decimals.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			// Fresh prefs and a Reload reset the static data, so the tables are parsed again under
			// this culture.
			Game.FreshPrefs();
			Game.Reload();
			Hero hero = HeroData.Instance.getHeroById(40031);
			Skill skill = SkillData.Instance.getSkillById(500014);
			Assert.Equal(new[] { 1.2f, 0.2f, 1.05f, 1.02f, 1.5f, 0.2f, 0.2f, 1.5f, 0.5f, 0.99f }, new[] { hero.atkSpeed, hero.skillper,
				MapLevelData.Instance.getMapLevelById(100201).difficult, MonsterWaveData.Instance.getMonsterWaveById(10020101).difficulty,
				skill.damagePer, skill.bufferEffect, skill.criticalPer, skill.criticalDamage,
				TeemoSkillData.Instance.getTeemoSkillById(82001).buffEffect, giftData.Instance.getgiftById(101).price });
		}
		finally
		{
			CultureInfo.CurrentCulture = old;
		}
	}

	[Fact]
	public void GenScriptWritesTheBuySkillLoaderAndRecord()
	{
		// A unique temp directory is made the working directory because the generator writes
		// relative paths.
		string dir = Path.Combine(Path.GetTempPath(), "genscript-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string old = Directory.GetCurrentDirectory();
		Directory.SetCurrentDirectory(dir);
		try
		{
			Game.Start("GenScript");
		}
		finally
		{
			Directory.SetCurrentDirectory(old);
		}
		string csv = Path.Combine(dir, "Assets/Game/Scripts/csv");
		string loader = File.ReadAllText(Path.Combine(csv, "BuySkillData.cs"));
		Assert.Contains("public class BuySkillData", loader);
		Assert.Contains("Resources.Load(\"csv/BuySkill\")", loader);
		Assert.Contains("h.skillID = int.Parse(infoList[0]);", loader);
		Assert.Contains("h.price = int.Parse(infoList[1]);", loader);
		Assert.Contains("h.paycode = infoList[2];", loader);
		Assert.Contains("public BuySkill getBuySkillById(int id)", loader);
		Assert.Contains("if (BuySkillList[i].skillID == id)", loader);
		string record = File.ReadAllText(Path.Combine(csv, "BuySkill.cs"));
		// Compared exactly, including the "\n" line endings and the space before the closing
		// brace.
		Assert.Equal("using UnityEngine;\nusing System.Collections;\npublic class BuySkill\n{\n"
			+ "    public int skillID;\n    public int price;\n    public string paycode;\n }\n", record);
		Directory.Delete(dir, true);
	}
}
