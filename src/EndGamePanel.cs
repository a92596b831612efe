/*
 * Reveals end-of-game stars one by one through delayed coroutines and handles the panel's home,
 * replay and next-level buttons, each playing the common button sound first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EndGamePanel : MonoBehaviour {
    public GameObject[] star;
    private int numStar = 0;

    void Start() {
        SetStar(2);
    }
    public void SetStar(int numStar) {
        this.numStar = numStar;
        float delay = 0.5f;
        for (int i = 0; i < numStar; i++)
        {
            // Star i shows after 1 + 0.5·i seconds, so two stars appear at 1.0s and 1.5s; numStar
            // must not exceed star.Length.
            StartCoroutine(waitForSec(delay* i + 1, star[i]));
        }
        
    }
    IEnumerator waitForSec(float time, GameObject g)
    {
        yield return new WaitForSeconds(time);
        g.SetActive(true);
    }

    public void GoHome() {
        SoundManager.instance.p_Button_Common();
        Debug.Log("load home screen");
    }

    public void Replay() {
        SoundManager.instance.p_Button_Common();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void NextLevel() {
        SoundManager.instance.p_Button_Common();
        Debug.Log("Go to nextLevel");
    }

    
}
