/*
 * Runs one hero attack object in a Unity scene, with its behaviour chosen by the integer type.
 * setDataStart configures it once: type, level, range, wound effect and skill data, plus a trigger
 * collider for some types. setData must come after it, because it reads type and dataSkill; it
 * then launches each attack with a damage value and a target. Update moves the object every frame
 * according to its type, and damage lands either on arrival or through OnTriggerEnter2D and
 * attackByCollider, followed by checkBuffEffect for monsters. Finished attacks are deactivated
 * with SetActive(false) rather than destroyed, and the launch resets the movement flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackModel : MonoBehaviour {

	/// <summary>
	/// Update handles types 0 to 6: 5 is a line shot with a range limit and 6 is a shot that
	/// explodes on arrival. Type 7 does nothing per frame and reacts only to objects tagged hero in
	/// OnTriggerEnter2D.
	/// </summary>
	public int type; //0:SINGLE	1:SPLASH  2:LINE  3:ONEPLACE   4:ROUND
	/// <summary>
	/// setScale uses levels 1 to 3; setScaleWound treats any level other than 1 or 2 like 3.
	/// </summary>
	public int level;
	public float damage;
    public float radiusHeroAtk;
    public Skill dataSkill;
	/// <summary>
	/// Fixed once per launch in setdirectionLINE, with z zeroed so line shots stay in the 2D plane.
	/// </summary>
	private Vector3 directionLINE = Vector3.up;
	public GameObject target;
	public GameObject wound;
    /// <summary>
    /// Allows homing movement in typeSINGLE and typeEXPLODE; it is cleared on a hit or by
    /// stopAtkEffect.
    /// </summary>
    public bool startMovingSINGLE;
    /// <summary>
    /// Type 4 trigger hits count only while this is true; setData sets it.
    /// </summary>
    public bool isReadyAtkROUND;
    public bool isSetAtk1PLACE;
    /// <summary>
    /// Line types move only while this is true, and it is true only after a direction has been
    /// computed from a live target.
    /// </summary>
    public bool isSetDirecttionLINE;
    /// <summary>
    /// Also marks that the lifetime timer has started: typeLINE and typeLINE0 start the timer on
    /// the first frame this is false. Trigger hits for types 2 and 5 need it true, so they land
    /// only after the first Update.
    /// </summary>
    public bool isSetDeActiveLINE;

    /// <summary>
    /// Last known target position; typeEXPLODE keeps flying toward it after the target becomes
    /// null.
    /// </summary>
    private Vector3 posOldTarget;
    private bool stopMovingType3;
    /// <summary>
    /// Divides each frame's step and the explosion radius. For example, bulletSpeed 47 at 60 fps
    /// gives a step of 47 / 60 / 4.7, about 0.167 units.
    /// </summary>
    private float devidedNum = 4.7f;
    private Vector3 tempVec;
    private Vector3 tempVecSpeed;
    /// <summary>
    /// Launch point; typeLINE0 measures its travel distance from here.
    /// </summary>
    private Vector3 originPos = Vector3.zero;

    /// <summary>
    /// Heroes gathered by type 7 triggers; the list is created only in setDataStart, so a type 7
    /// setData depends on that call having happened.
    /// </summary>
    private List<GameObject> targetType7;
    private bool isAllowAttackType7;

    //SET DATA	
    public void setData(float damage1, GameObject target11){
		// Flags are reset before the type branches, so each launch starts moving again even if the
		// previous one ended in stopAtkEffect.
		damage = damage1;
		target = target11;
		startMovingSINGLE = true;
		isReadyAtkROUND = true;
		isSetAtk1PLACE = false;
        if (type == 3)
        {
            if (target != null)
            {
                // typeONEPLACE reapplies this same offset every frame, so the effect stays on the
                // moving target.
                transform.position = target.transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20);
            }
            else
            {
                // Without a target the effect is turned off at once; setScale still runs
                // afterwards.
                stopAtkEffect();
            }
            setScale();
        }
        if (type == 2 || type==5 || type == 6 || type==1)
        {
            // All of these types aim through setdirectionLINE. With a null target nothing is set,
            // so a line shot stays put until its timer stops it.
            setdirectionLINE();
        }
        if (type == 7)
        {
            // Drops the heroes gathered during the previous launch.
            targetType7.Clear();
        }
    }

    public void setDataStart(int type1, int level1, float radiusHeroAtk1, GameObject    wound1, Skill dataSkill1){
		// type and level are assigned before setCircleCollider, which reads both to size the
		// collider.
		type = type1;
		level = level1;
		radiusHeroAtk = radiusHeroAtk1;
        wound = wound1;
        dataSkill = dataSkill1;
        stopMovingType3 = false;
        if (type == 4 || type == 2 || type == 5 || type == 7)
        {
            setCircleCollider();
        }
        if (type == 7)
        {
            targetType7 = new List<GameObject>();
        }
    }

	// set LINE
	private void setdirectionLINE(){
		// The shot aims half a cell above the target's pivot, and setting transform.right turns
		// the sprite to face its flight. For example, with self at (0,0) and the target at (3,4),
		// the direction is (3, 4 + CELL_HEIGHT_HALF, 0).
		if(target!= null){
			isSetDirecttionLINE = true;
			directionLINE = target.transform.position - transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, 0);
			directionLINE.z = 0;
			transform.right = directionLINE;
			setScale();

			//type6
			if(type == 6){
				// Type 6 flies with its collider off and its sprite on; typeEXPLODE turns the
				// collider on only on arrival, so nothing is hit in flight.
				GetComponent<CircleCollider2D>().enabled = false;
				GetComponent<SpriteRenderer>().enabled = true;
			}
			//END IF
			originPos = transform.position;
			posOldTarget = target.transform.position;
			// Clearing this lets the next typeLINE or typeLINE0 frame start a fresh lifetime
			// timer.
			isSetDeActiveLINE = false;
		}
	}
    private void setScale() {
        // A level outside 1 to 3 leaves the current scale unchanged.
        if (level == 1) {
            transform.localScale = new Vector3(0.8f,0.8f,1);
        }
        if (level == 2) {
            transform.localScale = new Vector3(1,1,1);
        }
        if (level == 3) {
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
    }

	// Update is called once per frame
	void Update () {
		//For each type
		switch(type){
        case (0) : typeSINGLE(target); break;
        case (3) : typeONEPLACE(); break;
        case (2) : typeLINE(); break;
        case (5) : typeLINE0(); break;
        case (1) : typeSPLASH(); break;
        case (4) : typeROUND(); break;
        case (6) : typeEXPLODE(); break;
		}
	}

	//-----ATK_TYPE------
	// TYPE[0] - SINGLE : hero single attack method
	void typeSINGLE(GameObject targetFollow){
        // The direction is recomputed every frame from the target's current position, so the
        // bullet homes.
        if (startMovingSINGLE) {
			//IF_1
			if (targetFollow != null) {
				tempVec = targetFollow.transform.position + new Vector3 (0, Map.CELL_HEIGHT_HALF, 0) - transform.position;
				tempVec.z = 0;
				transform.right = tempVec;
				// Step length is bulletSpeed × deltaTime / devidedNum along the unit direction.
				tempVecSpeed = tempVec.normalized * dataSkill.bulletSpeed * Time.deltaTime / devidedNum;
				//IF_2
				if (tempVec.magnitude < tempVecSpeed.magnitude) {
					// Deactivating does not end this method, so the damage and effects below still
					// run this frame.
					stopAtkEffect ();
					
					//try damage monster
					MonsterModel monsterx = targetFollow.GetComponent<MonsterModel> ();
					monsterx.damgeMonster (damage);
					
					// play wound
					if (wound != null) {
						// Reuses the single wound object by moving it and reactivating it, unlike
						// createWound, which makes a copy.
						wound.transform.position = transform.position;
						setScaleWound (wound);
						wound.SetActive (true);
					}
					
					//check buff effect
					checkBuffEffect (monsterx);
				} else {
					transform.position = transform.position + tempVecSpeed;
				}
				//END_IF_2
			} else {
				// If the target is gone, the bullet vanishes without dealing damage.
				stopAtkEffect ();
			}
			//END_IF_1
		} //END_IF
	}

	// TYPE[3] - ONEPLACE : hero area attack method
	void typeONEPLACE(){ 
        // This type only follows the target; its damage comes from the public attackONEPLACEtype.
        if (target != null) {
            transform.position = target.transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20);
        }
	}

	// TYPE[2] - LINE : hero unit attack method
	void typeLINE(){
		// DEactive object
		if(!isSetDeActiveLINE){
			// Starts a 0.7 s lifetime once per launch; the flag stops the timer from restarting
			// every frame.
			isSetDeActiveLINE = true;
			StartCoroutine(IEstopAtkEffect(0.7f));
		}
		//MOVE OBJECT
		if(isSetDirecttionLINE){
            // There is no arrival check here: the shot damages everything it passes through, via
            // OnTriggerEnter2D.
            transform.position += directionLINE.normalized * dataSkill.bulletSpeed * Time.deltaTime / devidedNum;
		}
    }

    // TYPE[5] - LINE0 : hero unit attack method
    void typeLINE0() {
        // DEactive object
        if (!isSetDeActiveLINE) {
            // Type 5 gets a 0.6 s lifetime.
            isSetDeActiveLINE = true;
            StartCoroutine(IEstopAtkEffect(0.6f));
        }
        //MOVE OBJECT
        if (isSetDirecttionLINE) {
            transform.position += directionLINE.normalized * dataSkill.bulletSpeed * Time.deltaTime / devidedNum;
        }

        // The shot is also turned off once it has travelled past radiusHeroAtk, whichever comes
        // first. For example, with radius 3 and 0.167-unit steps, that takes about 18 frames.
        if ((transform.position - originPos).magnitude > radiusHeroAtk)
        {
            // Deactivating the object halts the pending timer coroutine; the flags are reset by
            // setdirectionLINE on the next launch that has a target.
            this.gameObject.SetActive(false);
        }
    }

    // TYPE[1] - SPLASH : hero attack with Circle collider
    void typeSPLASH(){
	}

	// TYPE[4] : hero attack in round circle collider
	void typeROUND(){
	}

    /// <summary>
    /// Homes like typeSINGLE, but keeps flying to the last known position when the target
    /// disappears, and on arrival becomes an area hit.
    /// </summary>
    void typeEXPLODE() {
        //---------------------TYPE_SINGLE_ATK----------------------
        if (startMovingSINGLE)
        {
            if (target != null)
            {
                posOldTarget = target.transform.position;
            }
            tempVec = posOldTarget + new Vector3(0, Map.CELL_HEIGHT_HALF, 0) - transform.position;
            tempVec.z = 0;
            transform.right = tempVec;
            tempVecSpeed = tempVec.normalized * dataSkill.bulletSpeed * Time.deltaTime / devidedNum;
            //---------------------END_INIT----------------------

            // IF attack to target
            if (tempVec.magnitude < tempVecSpeed.magnitude)
            {
                // Stopping movement makes this branch run once; the 0.1 s delay gives the enlarged
                // trigger time to report overlaps before the object turns off.
                startMovingSINGLE = false;
                StartCoroutine(IEstopAtkEffect(0.1f));

                //TRUN OFF SPRITE
                GetComponent<SpriteRenderer>().enabled = false;

                //turnoff bullet sprite
                jinxBulletSkillOffSprite bulletFx = GetComponent<jinxBulletSkillOffSprite>();
                if (bulletFx != null)
                {
                    bulletFx.turnoffsprite();
                }
                
                
                // set size attack range
                GetComponent<CircleCollider2D>().radius = dataSkill.damageRange / (devidedNum * transform.localScale.x);
                // Enemies already overlapping now raise OnTriggerEnter2D and are damaged through
                // the type 6 branch.
                GetComponent<CircleCollider2D>().enabled = true; 

                // play wound
                if (wound != null)
                {
                    // The blast's only wound, since attackByCollider makes no per-target wound for
                    // type 6.
                    wound.transform.position = transform.position;
                    setScaleWound(wound);
                    wound.SetActive(true);
                }
            }//END_IF

            //---------------------MOVE SINGLE----------------------
            else
            {
                transform.position = transform.position + tempVecSpeed;
            }
        }//END_IF

        //---------------------END_MOVE_SINGLE----------------------

    }

	//-------HELP_COROUTINE-----
	IEnumerator IEstopAtkEffect(float sec){
		// If the object is deactivated before the wait ends, Unity stops the coroutine and this
		// stop never runs.
		yield return new WaitForSeconds (sec);
		stopAtkEffect ();
	}
	
	//stop attack effect SINGLE and ONEPLACE
	private void stopAtkEffect(){
		// Clears the movement and line flags so the next launch starts from a known state, then
		// deactivates the object.
		startMovingSINGLE = false;
		isSetDirecttionLINE = false;
		isSetDeActiveLINE = false;
        isAllowAttackType7 = false;
		this.gameObject.SetActive (false);
	}

	//set CircleCollider if not exist
	private void setCircleCollider(){
		// Reuses an existing collider or adds one; as a trigger it reports hits through
		// OnTriggerEnter2D instead of physics pushes.
		CircleCollider2D atkarea = GetComponent<CircleCollider2D> ();
		if (atkarea == null) {
            atkarea = this.gameObject.AddComponent<CircleCollider2D>();
		}
		atkarea.isTrigger = true;
		
		// set size attack range for LINE && ROUND
		if (type == 4) {
			// The radius is divided by the level's scale so the world radius stays radiusHeroAtk.
			// For example, 2.8 at level 2 becomes a local radius of 2.0, and 2.0 × 1.4 = 2.8.
			atkarea.radius = radiusHeroAtk;
			if (level == 2) {
				transform.localScale = new Vector3 (1.4f, 1.4f, 1);
				atkarea.radius = radiusHeroAtk / 1.4f;
			} else if (level == 3) {
				transform.localScale = new Vector3 (1.8f, 1.8f, 1);
				atkarea.radius = radiusHeroAtk / 1.8f;
			}
			// The collider is created disabled, so type 4 reports no trigger hits until the
			// collider is enabled.
			atkarea.enabled = false;
		}
		if (type == 2) {
			// Fixed local radii for types 2 and 5; setScale then scales them with the object at
			// each launch.
			atkarea.radius = 2.5f;
		}
		if (type == 5) {
			atkarea.radius = 1.5f;
		}
        if (type == 7)
        {
            // Type 7 covers radiusHeroAtk and also starts disabled.
            atkarea.radius = radiusHeroAtk;
            atkarea.enabled = false;
        }
	}
	
	//---------------------DAMAGE_BY_COLLIDER----------------------
	void OnTriggerEnter2D(Collider2D other){
        // Enemies and items share these per-type gates; each type that passes goes through
        // attackByCollider.
        if (other.tag == "enemy" || other.tag == "item") {
            // Type ROUND
            if (type == 4 && isReadyAtkROUND && other.gameObject != null)
            {
                attackByCollider(other);
            }

            // Type LINE
            if (type == 2 && isSetDeActiveLINE && other.gameObject != null)
            {
                attackByCollider(other);
            }

            // Type LINE0
            if (type == 5 && isSetDeActiveLINE && other.gameObject != null)
            {
                // Type 5 is used up by its first hit, while type 2 passes through and hits
                // everything along its path.
                attackByCollider(other);
                gameObject.SetActive(false);
            }

            //Type EXPLODE
            if (type == 6 && other.gameObject != null)
            {
                attackByCollider(other);
            }

            //Type SPLASH
            if (type == 1 && other.gameObject != null)
            {
                attackByCollider(other);
            }
        }

        // Type attack asynchronous
        if (type == 7 && other.tag == "hero") {
                //set direction
                Vector3 temp = transform.position;
                // Distance is measured from a point half a cell below this object to the hero, and
                // only heroes within radiusHeroAtk are collected.
                temp.y -= Map.CELL_HEIGHT_HALF;   
                temp = other.transform.position - temp;
                temp.z = 0;

                //in radius
                if (temp.magnitude <= radiusHeroAtk) {
                    targetType7.Add(other.gameObject);
                    isAllowAttackType7 = true;
                }
            //END_IF
        }
	}//END_IF

    // type 7 : set buff one target in deadly goddess
    private void attackType7() {
        if (!isAllowAttackType7)
            return;
        int id = -1;
        int minBuff = 5;
        int chooseNothave = 0;
        HeroModel targetToBuffSkill;
        for (int i = 0; i < targetType7.Count; i++)
        {
            if (targetType7[i] != null)
            {
                targetToBuffSkill = targetType7[i].GetComponent<HeroModel>();
                if (targetToBuffSkill.buffFromSoulakaDam == 1)
                {
                    id = i;
                    break;
                }
                else if (targetToBuffSkill.numberDoubleBuff <= minBuff)
                {
                    minBuff = targetToBuffSkill.numberDoubleBuff;
                    chooseNothave = i;
                }
            }
        }
        //find min if not find target
        if (id == -1) {
            id = chooseNothave;
        }
        //if exc null choose first slot
        if (id == -1) {
            id = 0;
        }
        //buffing
        if (targetType7[id] != null)
        {
            targetType7[id].GetComponent<HeroModel>().buffHeroFromSoulaka(dataSkill.bufferEffect, dataSkill.buffTime);
            createWound(targetType7[id].transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20));
        }
        isAllowAttackType7 = false;
        this.gameObject.SetActive(false);
    }

    private void attackByCollider(Collider2D other1) {
        // Enemies are handled through MonsterModel and anything else through ItemModel; buff
        // effects apply only to monsters.
        if (other1.tag == "enemy")
        {
            // try damage monster
            MonsterModel monster = other1.GetComponent<MonsterModel>();
            if (monster != null)
            {
                //check type of skill
                if (dataSkill.buffType != 1)
                {
                    monster.damgeMonster(damage);
                }

                // play wound
                if (wound != null && type != 6)
                {
                    createWound(other1.transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20));
                }

                // check buff effect
                checkBuffEffect(monster);
            }//END_IF
        } else {
            ItemModel itemx = other1.GetComponent<ItemModel>();
            if (itemx != null)
            {
                itemx.damgeMonster(damage);
                // play wound
                if (wound != null && type != 6)
                {
                    createWound(other1.transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -20));
                }

            }
        }
    }

    private void checkBuffEffect(MonsterModel monsterx) {
        // Strength is bufferEffect × damage for buffTime; for example, 0.5 × 40 gives 20. Any
        // buffType other than 1 to 4 applies nothing.
        if (dataSkill.buffType == 1)
        {
            monsterx.slowDown(dataSkill.buffTime, dataSkill.bufferEffect * damage);
        }
        if (dataSkill.buffType == 2)
        {
            monsterx.slowDownFull(dataSkill.buffTime, dataSkill.bufferEffect * damage);
        }
        if (dataSkill.buffType == 3)
        {
            monsterx.shocking(dataSkill.buffTime, dataSkill.bufferEffect * damage);
        }
        if (dataSkill.buffType == 4)
        {
            monsterx.burning(dataSkill.buffTime, dataSkill.bufferEffect * damage);
        }
    }

    private void createWound(Vector3 posOtherCollider) {
        if (wound != null)
        {
            // Each hit gets its own copy under the template's parent, scaled by level and
            // destroyed after 1 s, so overlapping hits each show an effect and the template is
            // left unchanged.
            GameObject tempWound = (GameObject)Instantiate(wound, posOtherCollider, Quaternion.identity);
            tempWound.transform.parent = wound.transform.parent;
            setScaleWound(tempWound);
            tempWound.SetActive(true);
            Destroy(tempWound, 1);
        }
    }

    //Attack ONEPLACE type can't do in trigger collider
    public void attackONEPLACEtype() {
        // Damages the tracked target directly and shows the shared wound; with no target the
        // effect stops instead.
        if (target != null)
        {
            MonsterModel monsterx = target.GetComponent<MonsterModel>();
            monsterx.damgeMonster(damage);
            // play wound
            if (wound != null)
            {
                wound.transform.position = transform.position;
                setScaleWound(wound);
                wound.SetActive(true);
            }
            checkBuffEffect(monsterx);
        }else{
            stopAtkEffect();
        }
    }

    // scale wound effect by level
    private void setScaleWound(GameObject wound1) {
        // Level 1 gives scale 1 and level 2 gives 1.1; every other level gives 1.2.
        if (level == 1) {
            wound1.transform.localScale = new Vector3(1, 1, 1);
        } else if (level == 2) {
            wound1.transform.localScale = new Vector3(1.1f, 1.1f, 1);
        } else {
            wound1.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
    }
	
}
