/*
 * Shows and hides the back and next arrows every frame from the scroll content's horizontal
 * position: near the start only next shows, at the far end only back shows, and both show in
 * between.
 */
using UnityEngine;

public class ArrowHero : MonoBehaviour
{
    public RectTransform contentGridview;
    public GameObject ArrowNext;
    public GameObject ArrowBack;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Local x above -100 shows next only, -750 or below shows back only, and anything between
	    // shows both (e.g. -400); activeSelf is checked first so SetActive runs only on a change.
	    if(contentGridview.localPosition.x > -100)
	    {
	        if (ArrowBack.activeSelf)
	        {
	            ArrowBack.SetActive(false);
	        }
	        if (!ArrowNext.activeSelf)
	        {
                ArrowNext.SetActive(true); 
	        }
	    }
        else if (contentGridview.localPosition.x > -750)
        {
            if (!ArrowBack.activeSelf)
            {
                ArrowBack.SetActive(true);
            }
            if (!ArrowNext.activeSelf)
            {
                ArrowNext.SetActive(true); 
            }
        }
        else 
        {
            if (!ArrowBack.activeSelf)
            {
                ArrowBack.SetActive(true);
            }
            if (ArrowNext.activeSelf)
            {
                ArrowNext.SetActive(false); 
            }
        }
	}
}
