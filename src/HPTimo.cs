/*
 * Shows a non-negative integer on the TextMesh; negative numbers leave the current text unchanged.
 */
using UnityEngine;

public class HPTimo : MonoBehaviour
{
	public TextMesh tmesh;

	#region public functions

	public void setText(int number)
	{
		if (number < 0)
		{
			return;
		}
		tmesh.text = number.ToString();
	}

	#endregion public functions
}
