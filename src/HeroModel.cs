/*
 * Drives one placed hero. On Start it reads its hero record by parsing the object's name as an id.
 * It then builds reusable attack and skill effect objects under a separate holder object and adds
 * a trigger circle that tracks monsters and other heroes in range. Each frame, Update waits out
 * atkSpeed and picks a target through firstTarget: the grid's requested target first, then the
 * earliest monster still in range. It then calls attack, which faces the target, chooses skill or
 * normal attack, works out damage with two buff multipliers and hands it to the effect's
 * AttackModel. Buffs from other heroes arrive through buffHeroFromSoulaka and timoSkill, and
 * coroutines time them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HeroModel : MonoBehaviour {
	private Hero heroData;
	private int currentLevel = 1;
	public int id;
	private Animator[] anims;
	private Animator anim;
	/// <summary>
	/// Monsters in the order they entered, filled by OnTriggerEnter2D. Destroyed ones stay as null
	/// entries until firstTarget or laterTarget drops them, so index 0 is the oldest live one after
	/// firstTarget runs.
	/// </summary>
	private List<MonsterModel> listMonsterInRange = new List<MonsterModel>(); 
	/// <summary>
	/// Primary target chosen in Update. target2 and target3 are the extra targets of the multi-shot
	/// heroes and stay null below the level that enables them.
	/// </summary>
	private MonsterModel target;
	private MonsterModel target2;
	private MonsterModel target3;
	/// <summary>
	/// True while the upper Animator (anims[0]) is shown; turnDirectionAttack reads it to pick the
	/// mirroring direction.
	/// </summary>
	private bool isUp = false;
	/// <summary>
	/// Parent of every effect, the upgrade symbol and the buff visuals. They are not children of
	/// the hero, so the hero's negative-scale mirroring does not flip them, and OnDestroy has to
	/// remove this object explicitly.
	/// </summary>
	private GameObject locationSkillAtk;
	private Skill atkData;
	public GameObject atkEffect;
	public GameObject woundAtkEffect;
	private Skill skillData;
	public GameObject skillEffect;
	public GameObject woundSkillEffect;
	/// <summary>
	/// Scale that turnRight applies to mirror the hero horizontally.
	/// </summary>
	private Vector3 turnRightVec = new Vector3 (-1, 1, 1);
	private GameObject skillJinx;
	private Vector3 jinxBoomPos;
	
	/// <summary>
	/// Turns atkRange into a world radius. The trigger radius, the requested-target reach and the
	/// AttackModel range all use atkRange / 4.7, so atkRange 47 gives 10.
	/// </summary>
	private float devidedNum = 4.7f;
	/// <summary>
	/// Time.time of the last attack; Update fires again once more than atkSpeed seconds have
	/// passed.
	/// </summary>
	private float lastAttack = 0.0f;
	
	public GameObject upgradableSymbol;
	
	private float rand;
	/// <summary>
	/// Set by firstTarget when it returned the grid's requested target. attack then applies
	/// criticalDamage, and laterTarget shifts its list index.
	/// </summary>
	private bool isAttackingRequestTarget = false;
	
	/// <summary>
	/// Effect, hit effect and skill record chosen for the current attack, taken either from the
	/// skill set or from the normal attack set.
	/// </summary>
	private GameObject action;
	private GameObject actionHit;
	private Skill actionData;
	
	/// <summary>
	/// Number of other heroes whose position lies within the attack radius, kept by the trigger
	/// callbacks. The hero_suolaka branch of Update can attack on this count alone, with no monster
	/// in range.
	/// </summary>
	public int soulakaTargetHero = 0;
	/// <summary>
	/// Damage multiplier from buffHeroFromSoulaka. Exactly 1 means no buff, and buffHeroFromSoulaka
	/// uses that value to tell a first buff from an overlapping one.
	/// </summary>
	public float buffFromSoulakaDam = 1.0f;

	private GameObject buffHeroEffect;
	private bool isDoubleBuff = false;
	/// <summary>
	/// Overlapping buffs still pending; each finished timer consumes one before the multiplier is
	/// reset.
	/// </summary>
	public int numberDoubleBuff = 0;
	
	/// <summary>
	/// Damage multiplier from timoSkill, reset to 1 when the last pending timer ends.
	/// </summary>
	public float buffFromTimoDam = 1.0f;
	private GameObject skillBlue;
	/// <summary>
	/// Pending timoSkill timers; turnOffBlueTimo resets the buff only when this count is one or
	/// less.
	/// </summary>
	private int numberBlue = 0;
	private bool isBlue = false;
	
	private static Dictionary<string, int> sz;
	private static Dictionary<string, int> tb;
	
	void Start () {
		// A spawned copy's name carries "(Clone)". Stripping it leaves the numeric hero id that
		// int.Parse needs.
		if (gameObject.name.Contains("Clone"))
		{
			gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
		}
		heroData = HeroData.Instance.getHeroById(int.Parse(gameObject.name));
		Debug.Log(heroData.ToString());
		id = heroData.id;
		// Order matters here: setUpgadeSumbol parents the symbol under locationSkillAtk, which
		// attackPrefabSkillAtk creates.
		attackPrefabSkillAtk();
		setCircleCollider();
		setUpgadeSumbol();
		anims = GetComponentsInChildren<Animator>();
		// Non-tower heroes use two Animators, anims[0] and anims[1]. turnDown shows the lower one
		// and sets anim, and turnLeft clears any mirroring. The tower only uses anims[0].
		if (heroData.resource != "hero_tower") {
			turnDown();
			turnLeft();
		}
		else
		{
			anim = anims[0];
		}
	}
	
	void Update () {
		// Attacks only when more than atkSpeed seconds have passed and the normal attack effect is
		// not still active. An active skill effect does not block this check.
		if (Time.time - lastAttack > heroData.atkSpeed && !atkEffect.activeSelf) {
			// attack compares its argument with skillper. So attack(1) takes the skill branch only
			// when skillper is at least 1, while attack(0) takes it whenever skillper is not
			// negative. Here the roll happens before the call, and attack(0) also runs when only
			// heroes, not monsters, are in range.
			if(heroData.resource == "hero_suolaka")
			{
				rand = Random.Range(0.01f, 1);
				if(listMonsterInRange.Count>0 || GridController.instance.atkTarget!=null)
				{
					target = firstTarget();
					if(target != null)
					{
						if(rand <= heroData.skillper)
							attack(1);
						else if(soulakaTargetHero > 0)
							attack(0);
					}else if(soulakaTargetHero > 0)
						attack(0);
				}else if(GridController.instance.isinAWave && soulakaTargetHero > 0)
				{
					attack(0);
				}
			}else
			{
				if(listMonsterInRange.Count>0 || GridController.instance.atkTarget!=null)
				{
					target = firstTarget();
					if(target != null)
					{
						// The roll lies in [0.01, 1], so the skill chance is about (skillper -
						// 0.01) / 0.99. For example, skillper 0.25 gives about 24%.
						rand = Random.Range(0.01f, 1);
						attack(rand);
					}
				}
			}
		}
		// Shows the upgrade symbol while the player's mushrooms cover the build cost of the next
		// entry (id + 1) in mapHeroInMap. Level 3 heroes skip this, and so does the tower, whose
		// symbol is null.
		if(upgradableSymbol != null && heroData.level < 3)
		{
			if(GridController.instance.CurrentMushroom >= GridController.instance.mapHeroInMap[heroData.id + 1].buildCost)
			{
				if(upgradableSymbol.activeSelf == false)
					upgradableSymbol.SetActive(true);
			}else
			{
				if(upgradableSymbol.activeSelf == true)
					upgradableSymbol.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Creates the shared effect objects once per hero; attack repositions and reactivates them
	/// instead of spawning new ones.
	/// </summary>
	void attackPrefabSkillAtk()
	{
		locationSkillAtk = new GameObject(gameObject.name + "_Atk");
		locationSkillAtk.transform.position = gameObject.transform.position;
		//Atk Effect
		atkData = SkillData.Instance.getSkillById(heroData.normalAtk);
		Debug.Log("Effects/" + atkData.resouce1 + "/" + atkData.action);
		atkEffect = Instantiate(Resources.Load("Effects/" + atkData.resouce1 + "/" + atkData.action) as GameObject, transform.position, transform.rotation) as GameObject;
		atkEffect.SetActive(false);
		// Raised half a cell and set to z -20, the same place attack moves the effect to before
		// each shot.
		atkEffect.transform.position += new Vector3(0, Map.CELL_HEIGHT_HALF, -20f);
		atkEffect.transform.localScale = Vector3.one;
		atkEffect.transform.parent = locationSkillAtk.transform;
		// The hit effect exists only when the skill record names one. Otherwise woundAtkEffect
		// stays null and is passed to AttackModel as null.
		if(atkData.actionHit != string.Empty)
		{
			woundAtkEffect = Instantiate(Resources.Load("Effects/" + atkData.resouce2 + "/" + atkData.actionHit) as GameObject, transform.position, Quaternion.identity) as GameObject;
			woundAtkEffect.SetActive(false);
			woundAtkEffect.transform.parent = locationSkillAtk.transform;
		}
		atkEffect.GetComponent<AttackModel>().setDataStart(getTypeAtkModel(false), heroData.level, heroData.atkRange/devidedNum, woundAtkEffect, atkData);
		//Skill Effect
		if(heroData.resource != "hero_tower")
		{
			skillData = SkillData.Instance.getSkillById(heroData.skill);
			skillEffect = Instantiate(Resources.Load("Effects/" + skillData.resouce1 + "/" + skillData.action) as GameObject, transform.position, transform.rotation) as GameObject;
			skillEffect.SetActive(false);
			skillEffect.transform.position += new Vector3(0, Map.CELL_HEIGHT_HALF, -20f);
			skillEffect.transform.localScale = Vector3.one;
			skillEffect.transform.parent = locationSkillAtk.transform;
			
			// This runs before woundSkillEffect is created below, so it assigns whatever the field
			// holds at this point. setDataStart further down passes the newly created hit effect.
			skillEffect.GetComponent<AttackModel>().wound = woundSkillEffect;
			
			if(skillData.actionHit != string.Empty)
			{
				woundSkillEffect = Instantiate(Resources.Load("Effects/" + skillData.resouce2 + "/" + skillData.actionHit) as GameObject, transform.position, Quaternion.identity) as GameObject;
				woundSkillEffect.SetActive(false);
				woundSkillEffect.transform.parent = locationSkillAtk.transform;
			}
			skillEffect.GetComponent<AttackModel>().setDataStart(getTypeAtkModel(true), heroData.level, heroData.atkRange/devidedNum, woundSkillEffect, skillData);
		}
		
	}
	
	/// <summary>
	/// The trigger radius equals the attack radius. Its center matches the attack origin used in
	/// firstTarget: half a cell up for heroes, half a cell right for the tower.
	/// </summary>
	void setCircleCollider()
	{
		CircleCollider2D atkCollider = gameObject.AddComponent<CircleCollider2D>();
		atkCollider.radius = heroData.atkRange / devidedNum;
		atkCollider.isTrigger = true;
		if(heroData.resource != "hero_tower")
			atkCollider.center = new Vector2(0.0f, Map.CELL_HEIGHT_HALF);
		else
			atkCollider.center = new Vector2(Map.CELL_WIDTH_HALF, 0f);
	}
	/// <summary>
	/// The tower gets no symbol, and Update relies on that by checking for null.
	/// </summary>
	void setUpgadeSumbol()
	{
		if(heroData.resource != "hero_tower")
		{
			upgradableSymbol = (GameObject) Instantiate(GamePlayController.instance.upgradableHero, transform.position + new Vector3(0, Map.CELL_HEIGHT * 1.1f, -1), Quaternion.identity);
			upgradableSymbol.transform.parent = locationSkillAtk.transform;
			
			upgradableSymbol.SetActive(false);
		}else
			upgradableSymbol = null;
	}
	/// <summary>
	/// Prefers the grid's requested target when it is within reach, which is the attack radius plus
	/// 2.9 (0.1 * 29); a radius of 10 gives 12.9. Otherwise it drops destroyed entries from the
	/// front of listMonsterInRange and returns the first live one, or null when the list runs
	/// empty.
	/// </summary>
	MonsterModel firstTarget()
	{
		if(GridController.instance.atkTarget != null)
		{
			Vector3 euDis = Vector3.one;
			if(heroData.resource == "hero_tower")
				euDis = transform.position + new Vector3(Map.CELL_WIDTH_HALF, 0f, 0f);
			else
				euDis = transform.position + new Vector3(0f, Map.CELL_HEIGHT_HALF, 0f);
			
			// The target's reference point depends on nuCellObj. For 1 and 2 it is half a cell
			// above the object's position, for -2 and 4 it is the position itself, and other
			// values subtract nothing.
			if(GridController.instance.atkTarget.nuCellObj == 1 || GridController.instance.atkTarget.nuCellObj == 2){
				euDis -= GridController.instance.atkTarget.refGameObject.transform.position+ new Vector3(0f, Map.CELL_HEIGHT_HALF, 0f);}
			if(GridController.instance.atkTarget.nuCellObj == -2 || GridController.instance.atkTarget.nuCellObj == 4)
				euDis -= GridController.instance.atkTarget.refGameObject.transform.position;
			
			// z is dropped so depth offsets between objects do not count toward the distance.
			euDis.z = 0;
			float dis = euDis.magnitude;
			if(dis <= heroData.atkRange / devidedNum + 0.1f * 29)
			{
				isAttackingRequestTarget = true;
				return GridController.instance.atkTarget.refGameObject.GetComponent<MonsterModel>();
			}
		}
		while (listMonsterInRange.Count > 0) {
			if (listMonsterInRange [0] != null) {
				isAttackingRequestTarget = false;
				return listMonsterInRange [0];
			}
			listMonsterInRange.RemoveAt (0);
		}
		isAttackingRequestTarget = false;
		return null;
	}
	
	/// <summary>
	/// Returns the monster for extra shot number 2 or 3. When the primary is the requested target,
	/// it is not list[0], so shot 2 takes index 0. Otherwise list[0] is the primary, and shots 2
	/// and 3 take indexes 1 and 2. A destroyed entry at that index is removed and null returned,
	/// without trying the next one.
	/// </summary>
	MonsterModel laterTarget(int number)
	{
		int indexTarget = number - 2;
		if(!isAttackingRequestTarget)
			indexTarget++;
		if (listMonsterInRange.Count > indexTarget) {
			if (listMonsterInRange [indexTarget] != null) {
				return listMonsterInRange [indexTarget];
			} else
				listMonsterInRange.RemoveAt (indexTarget);
		}
		return null;
	}



	IEnumerator playIdle(float timePl)
	{
		yield return new WaitForSeconds(timePl);
		anim.Play("idle");
	}
	
	/// <summary>
	/// randSkill at or below skillper selects the skill effect; otherwise the normal one is used.
	/// The chosen shared effect is positioned and given damage and target through
	/// AttackModel.setData, then activated. lastAttack is stamped so Update waits out atkSpeed
	/// again.
	/// </summary>
	public void attack(float randSkill)
	{
		if (GridController.instance.isFinishedGame) {
			return;
		}
		
		// Level 2 adds a second target and level 3 a third. Lower levels clear them, which keeps
		// an earlier target from being reused.
		if (heroData.resource == "hero_aixi" || heroData.resource == "hero_luckylady" || heroData.resource == "hero_nunu") {
			if (heroData.level > 1)
				target2 = laterTarget (2);
			else
				target2 = null;
			if (heroData.level > 2)
				target3 = laterTarget (3);
			else
				target3 = null;

		}
		turnDirectionAttack();
		bool isSkill = false;
		if(randSkill <= heroData.skillper && heroData.resource != "hero_tower")
		{
			action = skillEffect;
			actionHit = woundSkillEffect;
			actionData = skillData;
			isSkill = true;
			anim.Play("skill");
		}else
		{
			action = atkEffect;
			actionHit = woundAtkEffect;
			actionData = atkData;
			isSkill = false;
			anim.Play("attack");
		}
		action.transform.position = transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20f);
		if(heroData.resource == "hero_tower")
			action.transform.position += new Vector3(0, Map.CELL_HEIGHT_HALF, -0f);
			
		// Example: atkPower 100, damagePer 1.2, soulaka buff 1.3 and no timo buff give 156. A
		// requested target with criticalDamage 1.5 raises that to 234.
		float damage = heroData.atkPower * actionData.damagePer * buffFromSoulakaDam * buffFromTimoDam;
		
		if(isAttackingRequestTarget)
			damage *= actionData.criticalDamage;
		
		// Most cases pass target. The hero_gailun normal attack and the hero_suolaka skill pass no
		// target, and several cases add clones that compute their own damage.
		switch(heroData.resource)
		{
		case "hero_tower":
			action.GetComponent<AttackModel>().setData(damage, target.gameObject);
			SoundManager.instance.p_tower_01_bullet_attack ();
			break;
		case "hero_gailun":
			if(isSkill)
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				SoundManager.instance.p_gailun_skill_wound ();
			}else
			{
				action.GetComponent<AttackModel>().setData(damage, null);
				SoundManager.instance.p_gailun_attack ();
			}
			break;
		case "hero_aixi":
			if(isSkill)
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				SoundManager.instance.p_aixi_bullet_skill ();
			}else
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				if(target2 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target2.gameObject, damage, actionData, false);
				}
				if(target3 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target3.gameObject, damage, actionData, false);
				}
				SoundManager.instance.p_aixi_bullet_attack ();
			}
			break;
		case "hero_luckylady":
			if(isSkill)
			{
				// The skill effect starts 10 units from the hero along the line to the target and
				// keeps its z. createLuckyLadySkill fans its clones around this offset.
				Vector3 actPos = (target.transform.position - transform.position).normalized * 10f + transform.position;
				actPos.z = action.transform.position.z;
				action.transform.position = actPos;
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				createLuckyLadySkill(action, actionHit, target.gameObject, damage, actionData);
				SoundManager.instance.p_luckylady_bullet_skill ();
			}else
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				if(target2 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target2.gameObject, damage, actionData, false);
				}
				if(target3 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target3.gameObject, damage, actionData, false);
				}
				SoundManager.instance.p_luckylady_bullet_attack ();
			}
			break;
		case "hero_lakes":
			action.GetComponent<AttackModel>().setData(damage, target.gameObject);
			if(isSkill)
				SoundManager.instance.p_lakes_skill ();
			else
				SoundManager.instance.p_lakes_bullet_attack ();
			break;
		case "hero_anni":
			action.GetComponent<AttackModel>().setData(damage, target.gameObject);
			if(isSkill)
				SoundManager.instance.p_anni_bullet_skill ();
			else
				SoundManager.instance.p_anni_bullet_attack ();
			break;
		case "hero_nunu":
			if(isSkill)
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				SoundManager.instance.p_nunu_bullet_skill ();
			}else
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				if(target2 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target2.gameObject, damage, actionData, false);
				}
				if(target3 != null)
				{
					createAixiNunuPlusAtk(action, actionHit, target3.gameObject, damage, actionData, false);
				}
				SoundManager.instance.p_nunu_bullet_attack ();
			}
			break;
		case "hero_jinx":
			if(isSkill)
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				SoundManager.instance.p_jinx_skill ();
			}else
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				// Two delayed extra shots at 0.1 s and 0.2 s, offset to either side of the main
				// one; this case plays no sound.
				StartCoroutine(createJinxPlusAtk(action, actionHit, target.gameObject, damage, actionData, false, 2, 0.1f));
				StartCoroutine(createJinxPlusAtk(action, actionHit, target.gameObject, damage, actionData, false, 3, 0.2f));
			}
			break;
		case "hero_suolaka":
			if(isSkill)
			{
				action.GetComponent<AttackModel>().setData(damage, null);
				SoundManager.instance.p_xiangjiaomei_skill ();
			}
			else
			{
				action.GetComponent<AttackModel>().setData(damage, target.gameObject);
				SoundManager.instance.p_xiangjiaomei_bullet_attack ();
			}
			break;
		}
		// Once the normal effect is active, Update's atkEffect.activeSelf check blocks new attacks
		// until something turns it off, such as stopAttackEffect or stopAttack.
		action.SetActive(true);
		lastAttack = Time.time;
	}
	
	/// <summary>
	/// Clones the shared effect and hit effect for an extra target and sets the clone up as its own
	/// AttackModel. Its damage is atkPower * damagePer, so the main shot's buff multipliers and
	/// criticalDamage do not apply. The clones are destroyed after 1 s and 2 s. actionHit1 must
	/// exist, which holds only when the skill record names a hit effect.
	/// </summary>
	void createAixiNunuPlusAtk(GameObject action1, GameObject actionHit1, GameObject target1, float damage1, Skill data1, bool isSkill)
	{
		GameObject action2 = Instantiate(action1) as GameObject;
		GameObject wound2 = Instantiate(actionHit1) as GameObject;
		wound2.transform.parent = actionHit1.transform.parent;
		action2.transform.position = action1.transform.position;
		action2.transform.parent = action1.transform.parent;
		action2.GetComponent<AttackModel>().setDataStart(getTypeAtkModel(isSkill), heroData.level, heroData.atkRange/devidedNum, wound2, data1);
		action2.GetComponent<AttackModel>().setData(heroData.atkPower * data1.damagePer, target1.gameObject);
		action2.SetActive(true);
		Destroy(action2, 1f);
		Destroy(wound2, 2f);
	}
	
	/// <summary>
	/// After sec1 seconds, fires a side shot at target1 if it still exists, placed 0.6 half cells
	/// beside the shared effect's current position. The swaps turn (dx, dy) into (dy, -dx), a
	/// perpendicular. For a target straight up, (0, 5) becomes (5, 0), so shot 2 sits to the right
	/// and shot 3 to the left.
	/// </summary>
	IEnumerator createJinxPlusAtk(GameObject action1, GameObject actionHit1, GameObject target1, float damage1, Skill data1, bool isSkill, int number, float sec1)
	{
		yield return new WaitForSeconds(sec1);
		if(target1 != null)
		{
			GameObject action2 = Instantiate(action1) as GameObject;
			GameObject wound2 = Instantiate(actionHit1) as GameObject;
			wound2.transform.parent = actionHit1.transform.parent;
			
			Vector3 directtionVec = target1.transform.position - action1.transform.position;
			directtionVec.z = directtionVec.y;
			directtionVec.y = -directtionVec.x;
			directtionVec.x = directtionVec.z;
			directtionVec.z = 0f;
			directtionVec.Normalize();
			
			if(number == 2)
				action2.transform.position = action1.transform.position + directtionVec * Map.CELL_HEIGHT_HALF * 0.6f;
			else
				action2.transform.position = action1.transform.position - directtionVec * Map.CELL_HEIGHT_HALF * 0.6f;
			action2.transform.parent = action1.transform.parent;
			action2.GetComponent<AttackModel>().setDataStart(getTypeAtkModel(isSkill), heroData.level, heroData.atkRange/devidedNum, wound2, data1);
			action2.GetComponent<AttackModel>().setData(heroData.atkPower * data1.damagePer, target1.gameObject);
			action2.SetActive(true);
			Destroy(action2, 1f);
			Destroy(wound2, 2f);
		}
	}
	/// <summary>
	/// Fans numberWay - 1 extra skill shots around the main one: 3 ways at level 1 or any unlisted
	/// level, 5 at level 2 and 7 at level 3. Each clone's hit effect is placed at the target offset
	/// rotated about the hero and serves as that clone's target.
	/// </summary>
	void createLuckyLadySkill(GameObject action1, GameObject actionHit1, GameObject target1, float damage1, Skill data1)
	{
		int numberWay = 3;
		if(heroData.level == 2)
			numberWay = 5;
		if(heroData.level == 3)
			numberWay = 7;
		
		int rotationWay;
		Vector3 targetVec = target.transform.position - transform.position;
		targetVec.z = 0f;
		
		Vector3 actAtkVec = action1.transform.position - transform.position;
		
		for (int i = 1; i < numberWay; i++)
		{
			// With integer division in (i + 1) / 2, i = 1 to 6 gives +18, -18, +36, -36, +54 and
			// -54 degrees.
			rotationWay = ((i % 2 == 0) ? -1 : 1)*((i + 1)/2) * 18;
			
			GameObject action2 = Instantiate(action1) as GameObject;
			GameObject wound2 = Instantiate(actionHit1) as GameObject;
			wound2.transform.parent = actionHit1.transform.parent;
			
			Quaternion rotation = Quaternion.AngleAxis(rotationWay, Vector3.back);
			
			wound2.transform.position = (rotation * targetVec + transform.position);
			action2.transform.position = (rotation * actAtkVec + transform.position);
			action2.transform.parent = action1.transform.parent;
			action2.GetComponent<AttackModel>().setDataStart(getTypeAtkModel(true), heroData.level, heroData.atkRange/devidedNum, wound2, data1);
			action2.GetComponent<AttackModel>().setData(heroData.atkPower * data1.damagePer, wound2);
			action2.SetActive(true);
			Destroy(action2, 1f);
			Destroy(wound2, 2f);
		}
		
	}
	/// <summary>
	/// Switches between the upper and lower Animator by the target's height, then mirrors. When the
	/// upper view is shown, a target to the right uses turnLeft and one to the left uses turnRight,
	/// the reverse of the lower view. With no target the hero returns to down and left, and the
	/// tower never turns.
	/// </summary>
	void turnDirectionAttack()
	{
		if(heroData.resource != "hero_tower")
		{
			if(target!=null)
			{
				//UP
				if(target.gameObject.transform.position.y > gameObject.transform.position.y)
				{
					turnUp();
				}
				//DOWN
				else
				{
					turnDown();
				}
				//Turn Right
				if(target.gameObject.transform.position.x > gameObject.transform.position.x)
				{
					if(!isUp)
						turnRight();
					else
						turnLeft();
				}
				else
				{
					if(isUp)
						turnRight();
					else
						turnLeft();
				}
			}else
			{
				turnDown();
				turnLeft();
			}
		}
	}
	
	
	/// <summary>
	/// Hides the normal effect and deals atkPower * damagePer to target, without the buff
	/// multipliers or criticalDamage.
	/// </summary>
	public void stopAttackEffect()
	{
		atkEffect.SetActive(false);
		
		if(target != null)
		{	
			target.damgeMonster(heroData.atkPower * atkData.damagePer);
		}
	}
	
	public void stopAttack()
	{
		atkEffect.SetActive(false);
		anim.Play("idle");
	}
	
	/// <summary>
	/// turnUp and turnDown keep exactly one of anims[0] and anims[1] active and point anim at it,
	/// so attack animations play on the visible one.
	/// </summary>
	public void turnUp()
	{
		isUp = true;
		anim = anims[0];
		anim.gameObject.SetActive(true);
		anims[1].gameObject.SetActive(false);
		
	}
	public void turnDown()
	{
		isUp = false;
		anim = anims[1];
		anim.gameObject.SetActive(true);
		anims[0].gameObject.SetActive(false);
	}
	/// <summary>
	/// Sets the whole localScale, replacing any other scale on the hero.
	/// </summary>
	public void turnLeft()
	{
		transform.localScale = Vector3.one;
	}
	public void turnRight()
	{
		transform.localScale = turnRightVec;
	}
	
	public void updateLevel()
	{
		currentLevel++;
	}
	/// <summary>
	/// Enemies are appended in entry order, so firstTarget prefers the one that entered first.
	/// Heroes are counted only when their position lies within the attack radius, and
	/// OnTriggerExit2D applies the same test before decrementing.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "enemy")
		{
			listMonsterInRange.Add(other.gameObject.GetComponent<MonsterModel>());
		}
		if (other.tag == "hero")
		{
			if((transform.position - other.transform.position).magnitude <= heroData.atkRange/devidedNum)
				soulakaTargetHero ++;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "enemy")
		{
			listMonsterInRange.Remove(other.gameObject.GetComponent<MonsterModel>());
		}
		if (other.tag == "hero")
		{
			if((transform.position - other.transform.position).magnitude <= heroData.atkRange/devidedNum)
				soulakaTargetHero --;
		}
	}
	/// <summary>
	/// The holder is not a child of the hero, so it and every effect under it must be removed here.
	/// </summary>
	void OnDestroy()
	{
		Destroy(locationSkillAtk);
	}
	
	/// <summary>
	/// Maps the resource name and skill flag to the attack type passed to AttackModel.setDataStart;
	/// unlisted resources get 0.
	/// </summary>
	private int getTypeAtkModel(bool isSkill)
	{
		switch(heroData.resource)
		{
		case "hero_tower":
			return 0;
		case "hero_gailun":
			if(isSkill)
				return 3;
			return 4;
		case "hero_aixi":
			if(isSkill)
				return 2;
			return 0;
		case "hero_luckylady":
			if(isSkill)
				return 5;
			return 0;
		case "hero_lakes":
			if(isSkill)
				return 1;
			return 6;
		case "hero_anni":
			if(isSkill)
				return 3;
			return 0;
		case "hero_nunu":
			if(isSkill)
				return 4;
			return 0;
		case "hero_jinx":
			if(isSkill)
				return 6;
			return 0;
		case "hero_suolaka":
			if(isSkill)
				return 7;
			return 3;
		default:
			return 0;
		}
	}
	
	/// <summary>
	/// The first buff sets the multiplier to 1 + dam and shows the buff effect, which is created
	/// once and reused. While a buff is active, a further call keeps the current multiplier and
	/// only counts an overlap. Every call starts its own timer. A dam of 0 leaves the multiplier at
	/// 1, so the next call again counts as a first buff.
	/// </summary>
	public void buffHeroFromSoulaka(float dam ,float sec)
	{
		if(buffFromSoulakaDam == 1)
		{
			buffFromSoulakaDam = 1 + dam;
			if(buffHeroEffect == null)
			{
				buffHeroEffect = Instantiate(GamePlayController.instance.buffHeroSoulaka, transform.position + new Vector3(0, 0, 1f), Quaternion.identity) as GameObject;
				buffHeroEffect.transform.parent = locationSkillAtk.transform;
			}
			buffHeroEffect.SetActive(true);
		}
		else
		{
			isDoubleBuff = true;
			numberDoubleBuff ++;
		}
		StartCoroutine(offBuffHeroFromSoulaka (sec));
	}

	/// <summary>
	/// Each timer either consumes one overlap or, with none left, clears the buff. Example: buffs
	/// at 0 s and 2 s, each lasting 5 s, make the count 1. The timer at 5 s drops it to 0, and the
	/// one at 7 s resets the multiplier.
	/// </summary>
	IEnumerator offBuffHeroFromSoulaka (float sec)
	{
		yield return new WaitForSeconds(sec);
		if(numberDoubleBuff <= 0)
		{
			buffFromSoulakaDam = 1.0f;
			buffHeroEffect.SetActive(false);
			numberDoubleBuff = 0;
			isDoubleBuff = false;
		}
		else
			numberDoubleBuff --;
	}
	
	/// <summary>
	/// Only skill id 82001 acts. It replaces any visible blue effect with a new one that is
	/// destroyed after timeTimo seconds. It also sets the multiplier to 1 + buffTimo, so the latest
	/// call wins, then counts and starts one timer.
	/// </summary>
	public void timoSkill(int IDtimoSkill ,float buffTimo, int timeTimo)
	{
		if(IDtimoSkill == 82001)
		{
			if(skillBlue != null)
				Destroy(skillBlue);
			skillBlue = Instantiate(GamePlayController.instance.timoSkillEffectBlue, transform.position + new Vector3(0, 0, 0.9f), Quaternion.identity) as GameObject;
			skillBlue.transform.parent = locationSkillAtk.transform;
			Destroy(skillBlue, timeTimo);

			isBlue = true;
			numberBlue ++;
			buffFromTimoDam =  1 + buffTimo;
			StartCoroutine(IEturnOffBlueTimoSkill(timeTimo));
		}
	}
	
	IEnumerator IEturnOffBlueTimoSkill (float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffBlueTimo();
    }
    /// <summary>
    /// Example: two casts make numberBlue 2. The first timer drops it to 1, and the second resets
    /// the multiplier to 1.
    /// </summary>
    void turnOffBlueTimo()
	{
		if(numberBlue <= 1)
		{
			isBlue = false;
			buffFromTimoDam = 1;
			numberBlue = 0;
		}
		else
			numberBlue --;
	}
}
