using UnityEngine;

/// <summary>
/// Component with empty Start and Update methods; it has no behaviour yet.
/// </summary>
public class MapItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
