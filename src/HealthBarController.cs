/*
 * Scales a health bar's width by current/max and shows it only briefly after a change. Start hides
 * it at once. setHP rescales it and, unless health is full, calls showBar. showBar reveals the bar
 * and its sprite and schedules a hide three seconds later.
 */
using UnityEngine;
using System.Collections;

/*  HealthBarController.cs
 *  Displays a simple, ugly bar
 *  with varying width dependent on health.
 */
[ExecuteInEditMode()]
public class HealthBarController : MonoBehaviour
{
	public float max;               // Maximum health
	public float current;               // Current health
	private float lastTimeShowBar;
	public GameObject hpbar;

	void Start()
	{
		hpbar.transform.localScale = new Vector3(hpbar.transform.localScale.x * (current / max), hpbar.transform.localScale.y, 1);
		StartCoroutine(hideBar(0f));
	}

	public void setHP(float hp)
	{
		current = hp;
		if (hpbar != null)
		{
			hpbar.transform.localScale = new Vector3(0.3110536f * (current / max), hpbar.transform.localScale.y, 1);

			if (max != current)
			{
				showBar();
			}
		}
	}

	public void showBar()
	{
		lastTimeShowBar = Time.time;
		hpbar.SetActive(true);
		GetComponent<SpriteRenderer>().enabled = true;
		StartCoroutine(hideBar(3.0f));
	}

	IEnumerator hideBar(float sec)
	{
		yield return new WaitForSeconds(sec);
		// The hide proceeds only if showBar has not run again since. Example: shown at t=10 and
		// again at t=12. The first check at t=13 sees 1 s and skips; the second hides the bar at
		// t=15.
		if ((Time.time - lastTimeShowBar) >= sec)
		{
			hpbar.SetActive(false);
			GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
