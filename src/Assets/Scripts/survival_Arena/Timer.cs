/*
 * Each Awake overwrites the static timer with this instance, so the newest Timer wins; isreq holds
 * a flag.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public static Timer timer;
    public bool isreq;

    void Awake()
    {
        timer = this;
    }
}
