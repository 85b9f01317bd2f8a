using UnityEngine;

/// <summary>
/// Holds objective text and a completion flag that only ever changes from false to true.
/// </summary>
[System.Serializable]
public class Task : ScriptableObject {

	private bool isComplete;
	public string ObjectiveStatement;
	public string CompletionStatement;

	// Use this for initialization
	void Start () {
	}

	public void complete() {
		isComplete = true;
	}

	public bool getCompletion() {
		return isComplete;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
