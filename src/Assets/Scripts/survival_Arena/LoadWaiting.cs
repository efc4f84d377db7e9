/*
 * Fills a loading bar over 120 frames, then loads the home scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadWaiting : MonoBehaviour {

    public Image loadbar;

    IEnumerator  Start () {
        for (int i = 0; i < 120; i++)
        {
            // 120 steps of 0.008333334 add up to about 1.0, so a bar starting at 0 is full when
            // the scene loads.
            loadbar.fillAmount += 0.008333334f;
            yield return new WaitForEndOfFrame();
        } 
        Application.LoadLevel("HomeScene");
    }
	

}
