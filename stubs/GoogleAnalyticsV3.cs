// A plain stand-in for Google Analytics' Unity plug-in, not the plug-in itself: nothing is sent anywhere.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("GA - session started");
    }
}
