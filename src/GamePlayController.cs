/*
 * Acts as a scene-wide registry of effect prefabs. Start loads each prefab from the Resources
 * folder into a public field, creates one hidden target marker, and then publishes itself through
 * the static instance. Other scripts, such as GridButtonController, read prefabs like banSymbol
 * from that instance to spawn effects.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

	/// <summary>
	/// Assigned only at the end of Start, so it stays null until this component's Start has run. A
	/// second enabled copy would overwrite it.
	/// </summary>
	public static GamePlayController instance;
	public GameObject monsterDeadEffect;
	public GameObject dieMushroom;
	public GameObject banSymbol;
	public GameObject locationTarget;

	public GameObject upgradableHero;
	public GameObject genMonster;
	public GameObject upgradeHeroEffect;
	public GameObject lightStartPlaceMonster;
	public GameObject tableStartPlaceMonster;

	/// <summary>
	/// Start does not load this field or TimoHP, so both keep whatever is assigned in the
	/// Inspector.
	/// </summary>
	public Sprite[] iconSkillTimo;
	public GameObject TimoHP;
	public GameObject buffHeroSoulaka;
	public GameObject timoWound;
	public GameObject timoSkillEffectRed;
	public GameObject timoSkillEffectBlue;
	public GameObject timoSkillEffectGreen;
	public GameObject timoSkillEffectWind;
	public GameObject timoSkillEffectTimo;
	public GameObject jinxBoomEffect;

	public GameObject slowDownEffect;
	public GameObject slowDownEffect2;
	public GameObject burningEffect;
	public GameObject shockEffect;

	public GameObject aixiAttackEffect;
	public GameObject jinxAttackEffect;
	public GameObject nunuAttackEffect;


	void Start () {
		// A missing path makes Resources.Load return null, and the as cast gives null for an asset
		// that is not a GameObject. Either way the field ends up null rather than throwing here.
		// Any Inspector value in the loaded fields is replaced.
		monsterDeadEffect = Resources.Load("Effects/world_effect/monster_dead") as GameObject;
		dieMushroom = Resources.Load("Effects/world_effect/DieMushroom") as GameObject;
		jinxBoomEffect = Resources.Load("Effects/effect_004/jinx_skill_wound") as GameObject;
		slowDownEffect = Resources.Load("Effects/effect_002/buff_stop_ice") as GameObject;
		slowDownEffect2 = Resources.Load("Effects/effect_002/buff_stop_ice2") as GameObject;
		banSymbol = Resources.Load("Effects/world_effect/block") as GameObject;
		upgradableHero = Resources.Load("Effects/world_effect/upgradeHero") as GameObject;
		genMonster = Resources.Load("Effects/world_effect/genmonster") as GameObject;
		upgradeHeroEffect = Resources.Load("Effects/world_effect/levelup") as GameObject;
		lightStartPlaceMonster = Resources.Load("Effects/world_effect/startGameLight") as GameObject;
		tableStartPlaceMonster = Resources.Load("Effects/world_effect/startTable") as GameObject;

		buffHeroSoulaka = Resources.Load("Effects/world_effect/buff_skill") as GameObject;
		timoWound = Resources.Load("Effects/effect_002/timo_wound") as GameObject;
		timoSkillEffectRed = Resources.Load("Effects/effect_002/buff_zhimang") as GameObject;
		timoSkillEffectBlue =  Resources.Load("Effects/effect_002/buff_speed") as GameObject;
		timoSkillEffectGreen = Resources.Load("Effects/effect_002/timo_skill_du_buff") as GameObject;
		timoSkillEffectWind = Resources.Load("Effects/effect_002/buff_wind") as GameObject;
		timoSkillEffectTimo = Resources.Load("Effects/effect_002/buff_attack") as GameObject;


		// Unlike the other fields, this one holds a scene instance rather than a prefab. A single
		// marker is created at the world origin and hidden, so callers can move and show it
		// instead of spawning new ones.
		locationTarget = Instantiate(Resources.Load("Effects/world_effect/ui_icon_target") as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
		locationTarget.SetActive(false);

		aixiAttackEffect = Resources.Load("Effects/effect_001/aixi_attack_wound") as GameObject;
		jinxAttackEffect = Resources.Load("Effects/effect_004/jinx_attack_wound") as GameObject;
		nunuAttackEffect = Resources.Load("Effects/effect_001/nunu_attack_wound") as GameObject;
		burningEffect = Resources.Load("Effects/effect_002/buff_burning") as GameObject;
		shockEffect = Resources.Load("Effects/effect_002/buff_yun") as GameObject;

		// Set after every load, so a script that finds instance non-null also sees the fields
		// already filled.
		instance = this;
	}
	

	void Update () {
	}
}
