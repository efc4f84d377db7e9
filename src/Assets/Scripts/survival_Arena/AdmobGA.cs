/*
 * Keeps one persistent object holding a Google Analytics tracker across scenes and starts the
 * tracker's session when that object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdmobGA : MonoBehaviour
{

    public static AdmobGA load;
	public GoogleAnalyticsV3 GA;
  

	void Awake(){

        if (load == null)
        {

            DontDestroyOnLoad(this.gameObject);
            load = this;

        }
        else if (load != this)
        {
            Destroy(this.gameObject);
        }

    }

	// Use this for initialization
	void Start () {
	
        GA.StartSession();
	}
	

}
