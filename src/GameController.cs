/*
 * At Awake, loads the text assets Dialogue1 to Dialogue10 from Resources into scenes at indices 0
 * to 9. This makes every scene ready before any Start reads it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameController : MonoBehaviour {

    public List<Dialogue> scenes;

    void Awake()
    {
        scenes = new List<Dialogue>();
        for(int i = 1; i <= 10; i++) {
            TextAsset dialogue = Resources.Load("Dialogue"+i) as TextAsset;
            // Splits on the newline character; the lines alternate between a speaker and a
            // subtitle.
            string[] scene = dialogue.text.Split("\n"[0]);
            Dialogue newDialogue = new Dialogue();
            newDialogue.speaker = new List<string>();
            newDialogue.subtitles = new List<string>();
            for(int j = 0; j + 1 < scene.Length; j++)
            {
                newDialogue.speaker.Add(scene[j++]);
                newDialogue.subtitles.Add(scene[j]);
            }

            scenes.Add(newDialogue);
        } 
    }
	
	// Update is called once per frame
	void Update () {
	}
}
