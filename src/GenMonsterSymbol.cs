/*
 * Each frame pins this object to followObject's position one unit lower in z, and deactivates it
 * once followObject is null or destroyed.
 */
using UnityEngine;

public class GenMonsterSymbol : MonoBehaviour {

	public Transform followObject;
	Vector3 temppos;
	void Start () {
	
	}
	
	void Update () {
		if (followObject != null) {
			temppos = followObject.position;
			temppos.z--;
			transform.position = temppos;
		} else {

			gameObject.SetActive(false);

		}
	}
}
