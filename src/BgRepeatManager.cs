using UnityEngine;
using System.Collections.Generic;

public class BgRepeatManager : MonoBehaviour
{
    public GameObject oBgRepeatPrefab;
    public float distanceInterval = 0;
    public float distanceMax = 0;

    private List<GameObject> lstBgRepeat = new List<GameObject>();

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Places copies of the background every distanceInterval along x until distanceMax is reached,
    /// flipping every other copy so the edges line up.
    /// </summary>
    public void GenerateBgRepeatManager()
    {
        int numberOfInterval = 0;
        float currentDistance = 0;
        float fixedPostionY = 0;

        do
        {
            // With a null prefab or a distanceInterval of 0 the distance never grows, so the loop
            // stops after one pass then.
            if (oBgRepeatPrefab != null)
            {
                GameObject ins = Instantiate(oBgRepeatPrefab) as GameObject;

                ins.name = "BgRepeat";
                ins.transform.SetParent(this.transform);
                // The distance is computed before the counter goes up, so the last copy sits at or
                // past distanceMax.
                currentDistance = numberOfInterval * distanceInterval;
                ins.transform.localPosition = new Vector3(currentDistance, fixedPostionY, 0);
                ins.transform.localScale = new Vector3(numberOfInterval % 2 == 0 ? -1 : 1, 1, 1);
                ins.transform.localEulerAngles = Vector3.zero;

                lstBgRepeat.Add(ins);
                numberOfInterval++;
            }
        } while (oBgRepeatPrefab != null && distanceInterval > 0 && currentDistance < distanceMax);

    }
}
