/*
 * On start, writes the skill count stored at index id_order into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetTextSkillTimoAtStartGame : MonoBehaviour {

	public int id_order ;

	// Use this for initialization
	void Start () {
		GetComponent<Text>().text = HeroManage.Instance.teemoSkillNum[id_order].ToString();
	}
}
