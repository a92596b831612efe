/*
 * Moves one enemy along a grid path and tracks its health and status effects. Start looks up the
 * enemy's data by the number in its object name, places it at the first cell of path pathNum-1,
 * adds a health bar scaled by difficulty and calls run. Each run call moves one cell with iTween,
 * and the tween's oncomplete callback reRun calls run again, so the enemy walks cell by cell until
 * it is killed or passes the last cell. The status flags set by the effect methods are combined in
 * updateSpeed to stretch the current tween's time, and timed coroutines clear them again.
 */
using UnityEngine;
using System.Collections;

public class MonsterModel : MonoBehaviour
{
    /// <summary>
    /// Row of the monster table for this enemy, filled in Start from the numeric object name.
    /// </summary>
    protected Monster monsterData;
    protected int id;
    /// <summary>
    /// One-based path number: every lookup uses listPath[pathNum-1], so 0 would index -1.
    /// </summary>
    public int pathNum = 0;
    /// <summary>
    /// Index of the path cell the enemy is walking toward; run moves it forward when the enemy
    /// reaches that cell.
    /// </summary>
    public int cellNum = 0;
    /// <summary>
    /// Grid cell the current step ends on; run moves it one unit toward the target cell per step.
    /// </summary>
    protected int lastX;
    protected int lastY;
    /// <summary>
    /// Z shift applied by reRun when a step ends; run sets it to 1 only after a step downward in y.
    /// </summary>
    protected int addZ;
    /// <summary>
    /// Scale that mirrors the sprite on x so it faces left.
    /// </summary>
    protected Vector3 turnLeft = new Vector3(-1, 1, 1);

    protected GameObject healthBar;
    protected HealthBarController healthController;

    protected GameObject slowDownEff;
    protected GameObject slowDownEff2;
    protected GameObject burningEff;
    protected GameObject shockEff;

    public bool isSlow = false;
    public bool isSlowFull = false;
    public bool isBurning = false;
    public bool isShocking = false;
    public bool isWind = false;
    public bool isToxic = false;

    /// <summary>
    /// Duration of the current tween at normal speed, saved so updateSpeed can always rescale from
    /// the unslowed value.
    /// </summary>
    float timeMovingThisPath = 5f;

    //@BUFF DAMAGE
    float buffDamageIceHalf;
    float buffDamageIceFull;
    float buffDamageBurning;
    float buffDamageShocking;
    float buffDamageToxic;

    /// <summary>
    /// Number of active toxic and wind stacks; the effect ends only when its count runs out.
    /// </summary>
    int numbertoxic = 0;
    int numberWind = 0;

    void Start ()
    {
        // Copies are named like "12(Clone)"; removing the suffix leaves the id text that int.Parse
        // reads, and a name that is not a number throws.
        if (gameObject.name.Contains("Clone"))
            gameObject.name = gameObject.name.Replace("(Clone)", string.Empty);
        monsterData = MonsterData.Instance.getMonsterById(int.Parse(gameObject.name));

        id = monsterData.id;
        // The enemy starts on the first cell of its path, so the first run call finds it already
        // there and moves on to cell 1.
        lastY = (int)GridController.instance.listPath[pathNum-1][0].y;
        lastX = (int)GridController.instance.listPath[pathNum-1][0].x;

        healthBar = Instantiate((Resources.Load("Health") as GameObject), transform.position + new Vector3(0, Map.CELL_HEIGHT * 0.5f, 0), transform.rotation) as GameObject;
        healthController = healthBar.GetComponent<HealthBarController>();
        healthBar.transform.parent = gameObject.transform;
        // The bar is a child of the enemy, so it moves and mirrors with it, one cell height above.
        healthBar.transform.localPosition = new Vector3(0, Map.CELL_HEIGHT, -0.5f);


        //difficult
        float diff = GridController.instance.difficult;

        // HP is multiplied by difficulty, e.g. hp 100 at difficulty 1.5 gives a bar of 150.
        healthController.max = monsterData.hp * diff;
        healthController.setHP(monsterData.hp * diff);
      

        run();
    }

    /// <summary>
    /// Takes one grid step: if the enemy stands on its target cell it advances cellNum, and past
    /// the last cell it leaves the map; otherwise it steps one unit in x and y toward the target
    /// and starts a tween to that cell's center.
    /// </summary>
    public void run()
    {
        // Once the game is over no new tween is started, so the reRun chain ends here.
        if (GridController.instance.isFinishedGame)
            return;
        int y = (int)GridController.instance.listPath[pathNum-1][cellNum].y;
        int x = (int)GridController.instance.listPath[pathNum-1][cellNum].x;
        if (y == lastY && x == lastX)
        {
            cellNum++;
            // Past the last cell the enemy got through: the counter goes down, the enemy is
            // dropped as attack target and removed from the map, and the object is destroyed.
            if (cellNum >= GridController.instance.listPath[pathNum-1].Count)
            {
                GridController.instance.minusTeemmo();
                if (GridController.instance.atkTarget != null)
                {
                    if (GridController.instance.atkTarget.refGameObject.GetInstanceID() == this.gameObject.GetInstanceID())
                    {
                        GridController.instance.setNullAtkTartget();
                        Debug.Log("set Null atkTarget");
                    }
                }
                GridController.instance.Remove1MonsterToMap(this);

                //@Sound
                SoundManager.instance.p_Battle_Teemohurt();

                Instantiate(GamePlayController.instance.timoWound,
                    transform.position + new Vector3(0f, Map.CELL_HEIGHT_HALF, -1f), transform.rotation);
                Destroy(gameObject);
                return;
            }
            y = (int)GridController.instance.listPath[pathNum-1][cellNum].y;
            x = (int)GridController.instance.listPath[pathNum-1][cellNum].x;
        }
        // Moving up in y lowers z at once, while moving down sets addZ so reRun raises z by 1 only
        // after the step. A step in x in the same call sets addZ back to 0.
        if (y > lastY)
        {
            lastY++;
            addZ = 0;
            gameObject.transform.position += new Vector3(0, 0, -1);
        } else if (y < lastY)
        {
            lastY--;
            addZ = 1;
        }
        // Both axes may change in one call, so a target that differs in x and y is reached by
        // diagonal steps.
        if (x > lastX)
        {
            lastX++;
            addZ = 0;
            gameObject.transform.localScale = Vector4.one;
        } else if (x < lastX)
        {
            lastX--;
            addZ = 0;
            gameObject.transform.localScale = turnLeft;
        }


        // Grid y counts the other way from POS_CENTER rows: y=0 reads row ROW-2, y=1 reads row
        // ROW-3. The current z is kept.
        Vector3 pos = new Vector3(Map.POS_CENTER[Map.ROW - lastY - 2][lastX].x, Map.POS_CENTER[Map.ROW - lastY - 2][lastX].y, gameObject.transform.position.z);

        // Speed is monster speed divided by 4.7; when the tween ends, iTween calls reRun on this
        // object.
        iTween.MoveTo(gameObject, iTween.Hash("easeType", "linear", "speed", monsterData.speed / 4.7f, "position", pos, "oncomplete", "reRun", "oncompletetarget", gameObject));
        // The tween's time is read before any slowdown, then updateSpeed applies the active
        // effects to it.
        timeMovingThisPath = GetComponent<iTween>().time;
        updateSpeed();
    }

    /// <summary>
    /// Runs at the end of each tween: applies the pending z shift and starts the next step.
    /// </summary>
    void reRun()
    {
        gameObject.transform.position += new Vector3(0, 0, addZ);
        run();
    }

    /// <summary>
    /// Factor k is 0.5 while slowed and 0 while fully slowed, shocked or held by wind. Time is
    /// divided by k: a 2 s step takes 4 s when slowed, and k of 0 is a float division by zero,
    /// which gives infinity rather than an exception.
    /// </summary>
    void updateSpeed()
    {
        float k = (isSlow ? 0.5f : 1) * (isSlowFull ? 0: 1) * (isShocking ? 0: 1) * (isWind ? 0: 1);
        if (GetComponent<iTween>() != null)
            GetComponent<iTween>().time = timeMovingThisPath / k;
    }

    void Update ()
    {
        // Damage over time is per second: 20 per second over a 0.05 s frame takes 1 HP.
        if (isBurning)
        {
            damgeMonster(buffDamageBurning * Time.deltaTime);
        }
        if (isToxic)
        {
            damgeMonster(buffDamageToxic * Time.deltaTime);
        }

    }

    /// <summary>
    /// A hit that would bring HP to 0 or below kills the enemy: currency is paid out, the enemy is
    /// unregistered and destroyed, and HP is set to 0 so a later hit in the same frame (before the
    /// destroy) kills nothing again.
    /// </summary>
    public virtual void damgeMonster(float damg)
    {
        if (healthController.current - damg <= 0)
        {
            if (gameObject != null && healthController.current > 0)
            {
                healthController.current = 0;
                Instantiate(GamePlayController.instance.monsterDeadEffect,
                    transform.position, transform.rotation);
                GameObject obj = Instantiate(GamePlayController.instance.dieMushroom, transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -0.5f), Quaternion.identity) as GameObject;
                obj.GetComponent<dieMushroom>().setText("+" + monsterData.mushroom);
                GridController.instance.CurrentMushroom += monsterData.mushroom;
                if (GridController.instance.atkTarget != null)
                {
                    if (GridController.instance.atkTarget.refGameObject.GetInstanceID() == this.gameObject.GetInstanceID())
                    {
                        GridController.instance.setNullAtkTartget();
                        Debug.Log("set Null atkTarget");
                    }

                }


                GridController.instance.Remove1MonsterToMap(this);

                //@Sound
                SoundManager.instance.p_Battle_Monsterdeath();

                Destroy(gameObject);
            }
                
            return;
        }
        
        // Otherwise HP just drops, e.g. 10 minus 4 leaves 6; damage of exactly 10 goes through the
        // kill branch above.
        healthController.setHP(healthController.current - damg);
    }

    /// <summary>
    /// Slow and burning exclude each other, so applying a slow ends any burning. Each effect object
    /// is built once and later only switched on or off.
    /// </summary>
    public void slowDown(float sec1, float buffDamage1)
    {
        if (isBurning)
            turnOffBurning();
        if (slowDownEff != null)
        {
            slowDownEff.SetActive(true);
        }
        else
        {
            slowDownEff = Instantiate(GamePlayController.instance.slowDownEffect,
                transform.position + new Vector3(0, 0, -5), transform.rotation) as GameObject;
            slowDownEff.transform.parent = this.transform;
            slowDownEff.SetActive(true);
        }
        buffDamageIceHalf = buffDamage1;
        isSlow = true;
        updateSpeed();
        // A reapplied effect stops the earlier timer, so it lasts sec1 from the last application.
        StopCoroutine("IEturnOffSlowdown");
        StartCoroutine("IEturnOffSlowdown", sec1);

        //@sound
        SoundManager.instance.p_aixi_skill_wound();
    }

    /// <summary>
    /// Uses the same pattern as slowDown, but sets the flag that makes updateSpeed's factor 0.
    /// </summary>
    public void slowDownFull(float sec1, float buffDamage1)
    {
        if (isBurning)
            turnOffBurning();
        if (slowDownEff2 != null)
        {
            slowDownEff2.SetActive(true);
        }
        else
        {
            slowDownEff2 = Instantiate(GamePlayController.instance.slowDownEffect2,
                transform.position + new Vector3(0, 0, -5), transform.rotation) as GameObject;
            slowDownEff2.transform.parent = this.transform;
            slowDownEff2.SetActive(true);
        }
        buffDamageIceHalf = buffDamage1;
        isSlowFull = true;
        updateSpeed();
        // Coroutines started by name can only be stopped by name, which is why the string forms
        // are used here and in the other effect methods.
        StopCoroutine("IEturnOffSlowdownFull");
        StartCoroutine("IEturnOffSlowdownFull", sec1);

        //@sound
        SoundManager.instance.p_aixi_skill_wound();
    }



    /// <summary>
    /// Burning cancels only the half slow, not the full one, then adds damage per second that
    /// Update applies.
    /// </summary>
    public void burning(float sec1, float buffDamage1)
    {
        if (isSlow)
            turnOffSlowdown();
        if (burningEff != null)
        {
            burningEff.SetActive(true);
        }
        else
        {
            burningEff = Instantiate(GamePlayController.instance.burningEffect,
                transform.position + new Vector3(0, 0, -5), transform.rotation) as GameObject;
            burningEff.transform.parent = this.transform;
            burningEff.SetActive(true);
        }
        buffDamageBurning = buffDamage1;
        isBurning = true;
        updateSpeed();
        StopCoroutine("IEturnOffBurning");
        StartCoroutine("IEturnOffBurning", sec1);
    }

    public void shocking(float sec1, float buffDamage1)
    {
        // Only objects tagged "enemy" can be shocked.
        if (gameObject.tag != "enemy") return;
        if (shockEff != null)
        {
            shockEff.SetActive(true);
        }
        else
        {
            shockEff = Instantiate(GamePlayController.instance.shockEffect,
                transform.position + new Vector3(0, Map.CELL_HEIGHT, -5), transform.rotation) as GameObject;
            shockEff.transform.parent = this.transform;
            shockEff.SetActive(true);
        }
        buffDamageShocking = buffDamage1;
        isShocking = true;
        updateSpeed();
        StopCoroutine("IEturnOffShocking");
        StartCoroutine("IEturnOffShocking", sec1);
    }

    IEnumerator IEturnOffSlowdown(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffSlowdown();
    }

    /// <summary>
    /// Clears the flag and at once recomputes the running tween's time.
    /// </summary>
    void turnOffSlowdown()
    {
        slowDownEff.SetActive(false);
        isSlow = false;
        updateSpeed();
    }

    IEnumerator IEturnOffSlowdownFull(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffSlowdownFull();
    }

    void turnOffSlowdownFull()
    {
        slowDownEff2.SetActive(false);
        isSlowFull = false;
        updateSpeed();
    }

    IEnumerator IEturnOffBurning(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffBurning();
    }

    void turnOffBurning()
    {
        burningEff.SetActive(false);
        isBurning = false;
        updateSpeed();
    }

    IEnumerator IEturnOffShocking(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffShocking();
    }

    void turnOffShocking()
    {
        shockEff.SetActive(false);
        isShocking = false;
        updateSpeed();
    }




    /// <summary>
    /// Applies a skill by id: 81001 deals direct damage, 83001 adds a toxic stack and 84001 adds a
    /// wind stack that stops movement; any other id does nothing. The stack coroutines are started
    /// without a name, so each one runs its full timeTimo seconds.
    /// </summary>
    public void timoSkill(int IDtimoSkill, int damTimo, int timeTimo)
    {
        switch(IDtimoSkill)
        {
            case 81001: 
                Instantiate(GamePlayController.instance.timoSkillEffectRed, transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -5), Quaternion.identity);
                damgeMonster(damTimo);
                break;
            case 83001: 
                GameObject o = Instantiate(GamePlayController.instance.timoSkillEffectGreen, transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -5), Quaternion.identity) as GameObject;
                o.transform.parent = this.transform;
                // The visual effect removes itself after timeTimo seconds, the same time the
                // stack's coroutine waits.
                Destroy(o, timeTimo);
                isToxic = true;
                // 100 damage over 3 seconds adds 33.3 per second. Stacks add up until the last one
                // ends.
                buffDamageToxic += (float)damTimo / timeTimo;
                numbertoxic++;
                StartCoroutine(IEturnOffToxic(timeTimo));
                break;
            case 84001: 
                GameObject p = Instantiate(GamePlayController.instance.timoSkillEffectWind, transform.position + new Vector3(0, Map.CELL_HEIGHT_HALF, -5), Quaternion.identity) as GameObject;
                p.transform.parent = this.transform;
                Destroy(p, timeTimo);
                isWind = true;
                updateSpeed();
                numberWind++;
                // Two winds of 3 s applied at 0 s and 1 s: the first expiry at 3 s only lowers the
                // count to 1, so the enemy stays held until 4 s.
                StartCoroutine(IEturnOffWind(timeTimo));
                break;
        }
    }

    IEnumerator IEturnOffToxic(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffToxic();
    }

    void turnOffToxic()
    {
        // The flag and the damage are cleared only when the last active stack expires.
        if (numbertoxic <= 1)
        {
            isToxic = false;
            numbertoxic = 0;
            buffDamageToxic = 0;
        }
        else
        {
            numbertoxic--;
        }
        
    }

    IEnumerator IEturnOffWind(float sec)
    {
        yield return new WaitForSeconds(sec);
        turnOffWind();
    }

    /// <summary>
    /// Speed is recomputed only when the last wind stack ends; earlier expiries just lower the
    /// count.
    /// </summary>
    void turnOffWind()
    {
        if (numberWind <= 1)
        {
            isWind = false;
            updateSpeed();
            numberWind = 0;
        }
        else
        {
            numberWind--;
        }

    }
}
