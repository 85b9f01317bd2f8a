/*
 * Tracks the ordered list of task computers and which one is current. Powering off that computer
 * calls completeCurrentTask, which flags the task done and fixes the computer. nextTask moves on
 * only while that flag is set. Every getter reads the computer at currentTaskIndex.
 */
using System.Collections.Generic;
using UnityEngine;

public class TaskController : MonoBehaviour {
    public List<Computer> tasks;

    [SerializeField]
    private int currentTaskIndex;
    private bool isComplete;

    public string getCurrentObjective() {
    	return tasks[currentTaskIndex].ObjectiveStatement;
    }

    public string getCurrentCompletionStatement() {
    	return tasks[currentTaskIndex].CompletionStatement;
    }

   	public string[] getCurrentEmailNames() {
   		return tasks[currentTaskIndex].getNames();
   	}

   	public string[] getCurrentEmailSubjects() {
   		return tasks[currentTaskIndex].getSubjects();
   	}

   	public string[] getCurrentEmailMsgs() {
   		return tasks[currentTaskIndex].getMessages();
   	}

   	public int getCurrentID() {
   		return tasks[currentTaskIndex].ID();
   	}

	public void completeCurrentTask() {
		isComplete = true;
		tasks[currentTaskIndex].fixBroken();
	}

	// Only happens when complete
	public bool nextTask() {
		if(isComplete) {
			// With 3 tasks, completing index 2 returns false here, and the index stays at 2 with
			// isComplete still true.
			if(currentTaskIndex + 1 < tasks.Count){
				isComplete = false;
				currentTaskIndex++;
				return true;
			} else {
				return false;
			}
		}
		return false;
	}

    public bool IsCompleted()
    {
        return isComplete;
    }

    // Use this for initialization
    void Start () {
	    // Overrides any inspector value, so play always starts at the first task.
	    currentTaskIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
