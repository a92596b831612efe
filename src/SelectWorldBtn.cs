using UnityEngine;

/// <summary>
/// World button that forwards its inspector-set ID to the world manager on click.
/// </summary>
public class SelectWorldBtn : MonoBehaviour {

	public int ID;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClickSelectWorldBtn()
	{
		SelectWorldManager.I.OnClickSelectWorldBtn(ID);
	}
}
