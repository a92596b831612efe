using UnityEngine;

public class jinxBulletSkillOffSprite : MonoBehaviour
{
	public GameObject rocket;
	public GameObject smoke;
	public GameObject partical;
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public void turnoffsprite()
	{
		// Hides the rocket, smoke and particles at once.
		rocket.SetActive(false);
		smoke.SetActive(false);
		partical.SetActive(false);
	}
}
