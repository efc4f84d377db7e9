/*
 * When the scene starts, picks a mode label from PLayerInfo.MODE, plays background music, sets
 * Timer's isreq flag and asks GameCodes to show banners.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ads : MonoBehaviour {

    string ModeName;
    // Use this for initialization
    void Start () {

        if (PLayerInfo.MODE == 1)
        { ModeName = "ARCADE "; }
        else
        { ModeName = "CLASSIC "; }
        MusicController.Music.BG_play();

        if (!Timer.timer.isreq)
        {
            Debug.Log("Previous Request");
            Timer.timer.isreq = true;
        }

        GameCodes.instance.ShowBanners();
    }
	

}
