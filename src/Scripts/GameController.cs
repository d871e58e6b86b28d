/*
 * Draws the in-game HUD from static counters that other code can update: a fill bar driven by
 * count, a label built from pIDTX, and multi shown as one or two digits cut from a sprite strip.
 * Start resets the counters for each new run. Every OnGUI call also checks for multiplier
 * milestones through trickOK.
 */
using UnityEngine;
using System;

[Serializable]
public class GameController : MonoBehaviour
{
    public AudioClip[] Sounds;
    static GameController()
    {
    }
    
    public static String pIDTX;
    
    public static float count;
    
    /// <summary>
    /// Current multiplier; each change to it triggers a sound and a pitch step in OnGUI.
    /// </summary>
    public static int multi;
    
    /// <summary>
    /// Last multi value handled by OnGUI, so the change sound plays once per change.
    /// </summary>
    private int multiOld;
    
    public static int rings;
    
    /// <summary>
    /// Last milestone rewarded by trickOK, so a milestone fires only once while multi stays on it.
    /// </summary>
    public static int tricks;
    
    public Texture2D[] Textures;
    
    public GUISkin HUDSKin;
    
    private int barHeight;
    
    public int Num1;

    public Transform[] PrefTricks;
    
    public virtual void Start()
    {
        pIDTX = "0";
        GameController.count = 0;
        GameController.rings = 0;
        GameController.tricks = 0;
        multiOld = 0;
    }
    
    public virtual void OnGUI()
    {
        // The bar grows 27 pixels per unit of count; for example, count 3 gives 81 pixels.
        barHeight = (int)(GameController.count * 27);
        GUI.DrawTexture(new Rect(10, 10, 225, 167), Textures[0]);
        // The clip group covers the barHeight pixels just above y 170. The texture inside is
        // shifted by -160 + barHeight, so it lands at absolute y 10, exactly over the background.
        // Only its lower part shows, so the bar fills upward.
        GUI.BeginGroup(new Rect(10, 170 - barHeight, 225, barHeight));
        GUI.DrawTexture(new Rect(0, -160 + barHeight, 225, 167), Textures[1]);
        GUI.EndGroup();
        trickOK(GameController.multi);
        GUI.skin = HUDSKin;
        GUI.Label(new Rect(96, 31, 100, 40), MyGame.read(pIDTX));
        // Each change in multi plays Sounds[0] and raises the pitch by 0.05; dropping to 0 sets
        // the pitch back to 1.
        if (multiOld != GameController.multi)
        {
            audio.PlayOneShot(Sounds[0]);
            audio.pitch = (audio.pitch + 0.05f);
            multiOld = GameController.multi;
            if (GameController.multi == 0)
                audio.pitch = 1;
        }
        if (GameController.multi >= 1)
            GUI.DrawTexture(new Rect(197.2f, 30, 57, 22), Textures[2]);
        if (GameController.multi >= 2)
        {
            GUI.DrawTexture(new Rect(170, 50, 50, 50), Textures[3]);
            if (GameController.multi < 10)
            {
                GUI.BeginGroup(new Rect(206, 54, 40, 36));
                // Textures[4] is a 400-pixel strip of ten 40-pixel digits. Shifting it by -40
                // times the digit inside a 40-pixel group shows that digit; for example, 7 shifts
                // it by -280.
                GUI.DrawTexture(new Rect(0 - 40 * GameController.multi, 0, 400, 36), Textures[4]);
                GUI.EndGroup();
            }
            else
            {
                // Two-digit values are split: 23 gives tens 2 and units 3, drawn 20 pixels apart.
                var tens = GameController.multi / 10;
                var units = GameController.multi - tens * 10;
                GUI.BeginGroup(new Rect(206, 54, 40, 36));
                GUI.DrawTexture(new Rect(0 - 40 * tens, 0, 400, 36), Textures[4]);
                GUI.EndGroup();
                GUI.BeginGroup(new Rect(226, 54, 40, 36));
                GUI.DrawTexture(new Rect(0 - 40 * units, 0, 400, 36), Textures[4]);
                GUI.EndGroup();
            }
        }
    }
    
    public virtual void trickOK(int a)
    {
        // Fires when multi is exactly 5, 10, 15, 20, 25 or 30 and differs from the last rewarded
        // value. It plays Sounds[1] and spawns PrefTricks[a / 5 - 1]. OnGUI runs several times per
        // frame, so the tricks guard keeps this to one spawn per milestone.
        if (a == 5 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[0]);
            GameController.tricks = a;
        }
        if (a == 10 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[1]);
            GameController.tricks = a;
        }
        if (a == 15 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[2]);
            GameController.tricks = a;
        }
        if (a == 20 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[3]);
            GameController.tricks = a;
        }
        if (a == 25 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[4]);
            GameController.tricks = a;
        }
        if (a == 30 && a != GameController.tricks)
        {
            audio.clip = Sounds[1];
            audio.Play();
            Instantiate(PrefTricks[5]);
            GameController.tricks = a;
        }
    }
}
