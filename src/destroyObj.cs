/*
 * destroyGo only deactivates the object and leaves it in the scene; destroyReady removes it with
 * Destroy.
 */
using UnityEngine;

public class destroyObj : MonoBehaviour
{
	#region public functions

	public void destroyGo()
	{
		this.gameObject.SetActive(false);
	}

	public void destroyReady()
	{
		Destroy(this.gameObject);
	}

	#endregion public functions

	// Use this for initialization
	void Start()
	{
	}
}
