/*
 * Runs the home screen: it fills the quit dialog's texts, starts the menu music and opens the
 * dialog when Escape, the Android back button, is pressed. ExitOK and ClosePopup act as the
 * dialog's buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour {

    public GameObject PopupAlert;
    public Text Titletext;
    public Text MessageText;

    public string DialogTitle = "Match 3";
    public string DialogMsg = "Are you sure, you want to quite?";

     // Use this for initialization
        void Start () {
        Titletext.text = DialogTitle;
        MessageText.text = DialogMsg;
    
        DialogTitle = Application.productName;
        MusicController.Music.BG_menu();
	}

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // The activeSelf check stops repeated Escape presses from reopening a dialog that is
            // already open.
            if (!PopupAlert.activeSelf)
            {

                ShowPopup();
            }
            else
            {
                Debug.Log("MD - Dialog is showing");
            }

        }

    }

    public void ExitOK()
    {
        Application.Quit();

    }

  

    public void ShowPopup()
    {
        PopupAlert.SetActive(true);

    }

    public void ClosePopup()
    {
        PopupAlert.SetActive(false);

    }
}
