/*
 * Holds one in-game computer's id, wallpaper, broken flag and emails, stored as three parallel
 * arrays where index i gives one email's sender, subject and message. Display and task code read
 * these through the getters. Start rewrites the NEWLINE tokens in each message into real line
 * breaks.
 */
using UnityEngine;

public class Computer : MonoBehaviour {
	[SerializeField]
	private int id;
	[SerializeField]
	private bool isTaskComputer;
	[SerializeField]
	private bool isBroken;
	[SerializeField]
	private Texture wallpaper;

	// Objective text
	public string ObjectiveStatement;
	public string CompletionStatement;

	[SerializeField]
	private string[] fName;
    [SerializeField]
    private string[] fSubject;
    [SerializeField]
    private string[] fMsg;

    string[] SubArray(string[] data, byte index, byte length)
    {
        string[] result = new string[length];
        System.Array.Copy(data, index, result, 0, length);
        return result;
    }

    public string[] getNames() {
    	return fName;
    }

    public string[] getSubjects() {
    	return fSubject;
    }

    public string[] getMessages() {
    	return fMsg;
    }

    public Texture getWallpaper() {
        return wallpaper;
    }

    void Start()
    {
        // Each computer starts broken whatever the inspector says; fixBroken or ToggleBroken
        // change it afterwards.
        isBroken = true;
        for(int i = 0; i < fMsg.Length; i++) {
            fMsg[i] = fMsg[i].Replace("NEWLINE","\n");
        }
    }

	public bool IsBroken() {
		return isBroken;
	}

	public void fixBroken() {
		isBroken = false;
	}

	public void ToggleBroken() {
		isBroken = !isBroken;
	}

	public int ID () {
		return id;
	}

}
