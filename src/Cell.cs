using UnityEngine;

/// <summary>
/// Holds no behaviour; it only marks the object.
/// </summary>
public class Cell : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
