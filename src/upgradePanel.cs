using UnityEngine;

public class upgradePanel : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	#region public functions

	public void click()
	{
		// Clicking the panel hides the upgrade panel.
		Debug.Log("Click on Panel upgrade");
		GridController.instance.upgradeHeroPanel.gameObject.SetActive(false);
	}

	#endregion public functions
}
