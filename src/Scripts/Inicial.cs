/*
 * Shows the logo over the whole screen and, three seconds after the scene starts, loads the scene
 * named "name".
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Inicial : MonoBehaviour
{
    public Texture2D logo;
    
    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("name");
    }
    
    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), logo);
    }
}
