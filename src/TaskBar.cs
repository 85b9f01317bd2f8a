/*
 * Draws the taskbar texture in a set screen rectangle on every GUI pass.
 */
using UnityEngine;

public class TaskBar : MonoBehaviour {
	
    public Texture taskBar;
    public Rect taskbarPosition;

void OnGUI () {
         GUI.DrawTexture (taskbarPosition, taskBar);
     }
 }
