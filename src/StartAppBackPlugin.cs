using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        StartAppWrapper.loadAd();    
	}

	// Update is called once per frame
	void Update ()
    {
        // When onBackPressed returns false for this object, the back key quits the app.
        if (Input.GetKeyUp(KeyCode.Escape))
            if (!StartAppWrapper.onBackPressed(gameObject.name))
                exit();
	}

    void exit()
    {
        Application.Quit();
    }
}
