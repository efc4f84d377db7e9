/*
 * Runs the game as a console host: it names the product, registers each scene's builder, queues
 * LoadingScene, then alternates between running frames until nothing is pending and reading one
 * typed line. Enter turns that line into a key press for the next frame, a queued scene load or a
 * SendMessage to a named object. The loop ends when Application.quit is set or input runs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The game's start. It plays Unity's part: builds the scenes as the editor saved them, runs frames, and turns
// typed lines into key presses, button clicks and scene loads.
public static class Program
{
    public static void Main()
    {
        Application.productName = "Match 3";
        RegisterScenes();
        // Only queues the name; the first RunFrame builds the scene.
        Application.LoadLevel("LoadingScene");
        while (!Application.quit)
        {
            // Frames run back to back until nothing waits to start, run as a coroutine or load, so
            // the world is idle before the next line is read.
            while (Application.RunFrame())
            {
            }
            string line = Console.ReadLine();
            if (line == null)
            {
                return;
            }
            Enter(line);
        }
    }

    // Each scene's objects, wired as the inspector would.
    public static void RegisterScenes()
    {
        Application.scenes["LoadingScene"] = delegate
        {
            new GameObject("GoogleMobileAdsScript").AddComponent<GoogleMobileAdsScript>();
            new GameObject("GameCodes").AddComponent<GameCodes>();
            GameObject analytics = new GameObject("AdmobGA");
            GoogleAnalyticsV3 ga = analytics.AddComponent<GoogleAnalyticsV3>();
            // Fields set after AddComponent are in place for Start, which runs in a later frame,
            // but not for Awake or OnEnable, which ran inside AddComponent.
            analytics.AddComponent<AdmobGA>().GA = ga;
            GameObject music = new GameObject("MusicController");
            AudioSource source = music.AddComponent<AudioSource>();
            MusicController controller = music.AddComponent<MusicController>();
            controller.source = source;
            controller.menuMusic = new AudioClip { name = "BG_menu" };
            controller.gameMusic = new AudioClip { name = "BG_play" };
            Image loadbar = new GameObject("LoadBar").AddComponent<Image>();
            new GameObject("LoadWaiting").AddComponent<LoadWaiting>().loadbar = loadbar;
        };
        Application.scenes["HomeScene"] = delegate
        {
            GameObject popup = new GameObject("PopupAlert");
            popup.SetActive(false);
            Home home = new GameObject("Home").AddComponent<Home>();
            home.PopupAlert = popup;
            home.Titletext = new GameObject("Titletext").AddComponent<Text>();
            home.MessageText = new GameObject("MessageText").AddComponent<Text>();
            new GameObject("MenuFBInterstitial").AddComponent<MenuFBInterstitial>();
            new GameObject("NativeShare").AddComponent<NativeShare>();
        };
        Application.scenes["GameScene"] = delegate
        {
            new GameObject("Ads").AddComponent<Ads>();
            new GameObject("Timer").AddComponent<Timer>();
            new GameObject("InGameFBAd").AddComponent<InGameFBAd>();
        };
    }

    static void Enter(string line)
    {
        KeyCode key;
        string[] click = line.Split('.');
        // Enum parsing is case-sensitive and also takes numbers: "Escape" and "1" both press
        // Escape, while "escape" falls through to the later cases.
        if (Enum.TryParse(line, out key))
        {
            // RunFrame clears it at the end of the next frame, so the press lasts one frame.
            Input.keyDown = key;
        }
        else if (Application.scenes.ContainsKey(line))
        {
            Application.LoadLevel(line);
        }
        else if (click.Length == 2 && GameObject.Find(click[0]) != null)
        {
            // "Home.ClosePopup" splits into two parts and calls ClosePopup, with no argument, on
            // the first object named Home.
            GameObject.Find(click[0]).SendMessage(click[1]);
        }
        else
        {
            Console.WriteLine("Type a key (Escape), a button as Object.Method (Home.ClosePopup) or a scene's name (GameScene).");
        }
    }
}
