using UnityEngine;

public class TestDrive : MonoBehaviour {

    private TaskController myTasks;

	public TestDrive() {
	}

	// Use this for initialization
	void Start () {
    	myTasks = GameObject.Find("GameController").GetComponent<TaskController>();
    	// nextTask returns false until the current task is complete, so this loop stops
    	// immediately unless the task is already done.
    	while(myTasks.nextTask()) {
    		Debug.Log(myTasks.getCurrentObjective());
    		Debug.Log(myTasks.getCurrentCompletionStatement());
    		myTasks.completeCurrentTask();
    	}
		Debug.Log("No more tasks");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
