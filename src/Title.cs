/*
 * Runs the title screen as a small state machine. State 0 counts frames to blink the touch prompt
 * and lets Escape quit. OnStart, wired to the touch button, resets the frame counter and advances
 * the state. State 1 loads the game scene on its first frame and blinks a second flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Title : MonoBehaviour
{
    public AudioSource snd_start;
    private GameObject titleUI;
    private Button startBtn;
    private int state;
    private int pushflg;
    private int tim;
    private int putflg;
    private float snd_wait;

    public virtual void Start()
    {
        // The button is found by a fixed hierarchy path, so renaming any object on that path
        // breaks the lookup.
        startBtn = (UnityEngine.UI.Button)GameObject.Find("/TitleUI/Canvas/ui00_title/touch").GetComponent(typeof(UnityEngine.UI.Button));
        startBtn.onClick.AddListener(OnStart);
        ProjManage.SetTitleInput();
        state = 0;
        tim = 0;
        putflg = 0;
        pushflg = 1;
    }
    public virtual void Update()
    {
        switch (state)
        {
            case 0:
                tim++;
                // Bit 32 flips every 32 frames: frames 0–31 set pushflg to 1 and frames 32–63 set
                // it to 0, a 64-frame cycle.
                if ((tim & 32) == 0)
                    pushflg = 1;
                else
                    pushflg = 0;
                if (ProjManage.CheckTitleInput() != 0 && Input.GetKey(KeyCode.Escape)) { Screen.sleepTimeout = -2; Application.Quit(); }
                break;
            case 1:
                // OnStart resets tim to 0, so the scene load is requested once, on the first frame
                // of state 1. Bit 16 then gives a 32-frame cycle.
                if (tim == 0) { Application.LoadLevel("TestModel"); }
                tim++;
                if ((tim & 16) == 0) putflg = 1;
                else putflg = 0;
                break;
        }
    }
    public virtual void OnStart()
    {
        // The sound plays only on the first press. Further presses still raise state past 1, where
        // Update matches no case.
        if (state == 0) MedalSound.TouchToStartse();
        pushflg = 0;
        tim = 0;
        state++;
    }
    public virtual void Main()
    {
    }
}
