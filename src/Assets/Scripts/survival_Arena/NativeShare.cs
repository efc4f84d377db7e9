/*
 * Opens Android share sheets through JNI by building android.content.Intent objects and starting
 * them from Unity's current activity. ShareScreenshotWithText copies GameCodes.instance.Sharelink
 * into a field and calls Generalshare, which sends that field as plain text. Calling Generalshare
 * directly therefore sends whatever the field last held. Share sends a PNG stream through a
 * chooser. ShareAndroidText is a coroutine that waits for the end of the frame, then sends text
 * and attaches an image only if the file exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NativeShare : MonoBehaviour {

    private string ScreenshotName = "screenshot.png";
    /// <summary>
    /// State shared between ShareScreenshotWithText, which writes it, and Generalshare, which reads
    /// it as EXTRA_TEXT.
    /// </summary>
    private string Sharelink = string.Empty;


    public void ShareScreenshotWithText()
    {
        Debug.Log("ShareScreenshotWithText");

        Sharelink = GameCodes.instance.Sharelink;

        Debug.Log("Share URL - " + Sharelink);

        Generalshare(string.Empty);
    }


    public void Generalshare(string subject = "")
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Intent setters return the Intent itself, which is why Call<AndroidJavaObject> is used;
        // the returned object is discarded because the same intentObject is changed in place.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Sharelink);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // The intent is started without a chooser, so Android decides whether to show a picker or
        // go straight to a default app.
        currentActivity.Call("startActivity", intentObject);
    }

    public void Share(string shareText, string imagePath, string url, string subject = "")
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        // The stream URI is parsed from url, so url must already be a URI string that the
        // receiving app can open.
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", url);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        //with subject
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", chooser);
    }

    IEnumerator ShareAndroidText(string shareText, string imagePath, string url)
    {
        Debug.Log("ShareAndroidText");
        // Defers the share until the current frame has finished rendering.
        yield return new WaitForEndOfFrame();

        // The message body is a fixed line, a newline, then url.
        string subject = "Play game Ninja Balloon Fight its amazing!! @ " + System.Environment.NewLine + url;

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/*");

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Share game");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), "Hey install game :)");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), subject);

// Get to our image
AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", imagePath);
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
        bool fileExist = fileObject.Call<bool>("exists");
        Debug.Log("File exist : " + fileExist);

        if (fileExist)
        {
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        }

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
