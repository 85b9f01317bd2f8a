/*
 * Plays the current scene's lines one at a time, while DisplayController draws
 * speaker[comboPointer] and subtitles[comboPointer] in the Dialogue state. SetNewScene destroys a
 * coworker, loads the next scene from GameController.scenes and starts playback. A mouse click or
 * Space advances one line, and on the last line it closes the box, resets the counters and plays
 * the hang-up sound. A coroutine also advances lines after a long wait, and it is stopped whenever
 * the player advances by hand.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class DialogueEngine: MonoBehaviour {

	public Dialogue dialogue;	
	public Texture2D dialogueBox;
	public int comboPointer;
	public int scene;
	public int maxDialogue;

	public float dialogueSpeed = 1.6f;
	private bool _isOnDialogue;
	public bool canReadDialogue;
	DisplayController dp;
	GameController gc;
	SoundController sc;

	// Use this for initialization
	void Start () {
		dp = GetComponent<DisplayController>();
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		sc = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundController>();
		// Relies on GameController having built scenes in its Awake, which Unity runs before any
		// Start.
		dialogue = gc.scenes[scene];
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space)) {
			if(dp.currentState == DisplayController.DisplayStates.Dialogue) {
	            if(comboPointer < maxDialogue - 1) {
	            	comboPointer++;
	                // Cancels the pending timed advance so the old coroutine cannot skip the line
	                // just shown.
	                StopAllCoroutines();
	                RestartDialogue();
	            } else {
	            		dp.SetDisplayState((int)DisplayController.DisplayStates.None);
	                	// Dialogue is a class, so this also clears the lists on the shared entry
	                	// in gc.scenes.
	                	dialogue.subtitles = null;
	                	dialogue.speaker = null;
	                	comboPointer = 0;
	                	maxDialogue = 0;
	                	sc.HangUpPhone();
	            }
	        }
        }
	}

    public void InitalizeDialogueEngine()
    {
        StartCoroutine(StartDialogue());
        // The Dialogue state also disables player movement.
        dp.SetDisplayState((int)DisplayController.DisplayStates.Dialogue);
    }

    IEnumerator StartDialogue()
    {
        // Waits 10000 seconds. Then it ends the dialogue if on the last line, or otherwise
        // advances one line and schedules the next wait.
        yield return new WaitForSeconds(10000);
        {
            if(comboPointer == maxDialogue - 1) {
                	dp.SetDisplayState((int)DisplayController.DisplayStates.None);
                	dialogue.subtitles = null;
                	dialogue.speaker = null;
                	comboPointer = 0;
                	maxDialogue = 0;
            } else {
            	comboPointer++;
            	RestartDialogue();
            }
        }
    }

    void RestartDialogue()
    {
        if (comboPointer <= maxDialogue - 1)
        {
            StartCoroutine(StartDialogue());
        }
    }

    public void SetNewScene()
    {
    	
    	// scenes holds 10 entries with indices 0 to 9, so scene rises to 9 at most.
    	if(scene < 9) // Amend the amount of scenes if scenes go up.
    	{
    		// Runs before scene++, so the coworker destroyed is the one whose ID equals the scene
    		// being left.
    		ChooseTheOneToDie();
    		scene++;
		    dialogue = gc.scenes[scene];
		    maxDialogue = gc.scenes[scene].speaker.Count;
		    InitalizeDialogueEngine();
    	}
    }

    void ChooseTheOneToDie()
    {
        CoworkerDestroyer cwd = GameObject.FindGameObjectWithTag("GameController").GetComponent<CoworkerDestroyer>();
        cwd.DestroyCoworker(scene);
    }    
}
