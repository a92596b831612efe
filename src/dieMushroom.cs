using UnityEngine;

public class dieMushroom : MonoBehaviour
{
	public TextMesh tmesh;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	#region public functions

	public void setText(string text)
	{
		tmesh.text = text;
	}

	#endregion public functions
}
