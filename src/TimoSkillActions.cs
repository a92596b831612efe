/*
 * Each of the five button handlers passes its own skill id to GridController.UseTimoSkill and then
 * destroys this object. One instance therefore serves a single choice.
 */
using UnityEngine;

public class TimoSkillActions : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
	}
	public void actionSkillBtn1()
	{
		GridController.instance.UseTimoSkill(85001);
		Destroy(this.gameObject);
	}
	public void actionSkillBtn2()
	{
		GridController.instance.UseTimoSkill(82001);
		Destroy(this.gameObject);
	}
	public void actionSkillBtn3()
	{
		GridController.instance.UseTimoSkill(84001);
		Destroy(this.gameObject);
	}
	public void actionSkillBtn4()
	{
		GridController.instance.UseTimoSkill(83001);
		Destroy(this.gameObject);
	}
	public void actionSkillBtn5()
	{
		GridController.instance.UseTimoSkill(81001);
		Destroy(this.gameObject);
	}
}
