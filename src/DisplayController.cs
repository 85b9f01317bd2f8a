/*
 * Draws the scaled IMGUI overlay, chosen by currentState: either the current computer's desktop
 * with draggable email windows and a power-off button, or the dialogue box. Everything is laid out
 * in a 1280×720 reference space, and OnGUI scales it to the real screen. UserInput opens a
 * computer through SetDisplayState and setCurrentComputer, and DialogueEngine switches into and
 * out of Dialogue. SetDisplayState also turns player movement on or off. Powering off the current
 * task's computer completes that task through TaskController.
 */
using UnityEngine;

public class DisplayController : MonoBehaviour {
	
	public enum DisplayStates {
		None,
		Computer,
		Dialogue
	}

	public DisplayStates currentState;
	[SerializeField]
	private Texture2D computerScreen;

	[SerializeField]
	private Texture2D taskBar;

	[SerializeField]
	private Texture2D background;

	public UserInput ui;
	public DialogueEngine de;
	public SoundController sc;
	public GameController gc;
	public TaskController tskctrl;
	/// <summary>
	/// One flag per email window. A closed window stays hidden until setCurrentComputer rebuilds
	/// these arrays.
	/// </summary>
	public bool[] windowIsClosed;
	public const int MAX_EMAILS = 10;

	private Vector3 scale;
	private float originalWidth = 1280;
	private float originalHeight = 720;

	[SerializeField]
	private GUISkin mySkin;

	private Computer currentComputer;

	public Rect[] windowRect;

	string[] fName;
    string[] fSubject;
    string[] fMsg;
    

	void getEmails() {
		fName = currentComputer.getNames();
    	fSubject = currentComputer.getSubjects();
    	fMsg   = currentComputer.getMessages();
	}

	void initializeEmailWindows() {
		windowIsClosed = new bool[MAX_EMAILS];
        windowRect     = new Rect [MAX_EMAILS]; 
        for(int i = 0; i < MAX_EMAILS; i++) {
        	windowIsClosed[i] = false;
        	// Each window is 840×400 and sits 30 units up and left of the previous one; for
        	// example, window 2 is placed at (160, 100).
        	windowRect[i] = new Rect(originalWidth/2-420-(i*30), originalHeight/2-200-(i*30), 840, 400);
        }
	}

	/// <summary>
	/// windowID doubles as the email index, so it must be valid for fName, fSubject and fMsg.
	/// </summary>
	void myWindow(int windowID)
    {
        // Access as follows: GUI.skin.scrollView (and so on for every variable in the Skin)
        GUI.skin.label.alignment = TextAnchor.UpperLeft; // sets all labels to default alignment type
        GUI.skin.label.fontSize  = 16;
        // Only the top 45-unit strip drags the window, which leaves the body free for labels and
        // the close button.
        GUI.DragWindow(new Rect(0, 0, 800, 45));

        if(GUI.Button(new Rect(793,1,45,45),string.Empty,"WindowClose")) {
            windowIsClosed[windowID] = true;
        }

        GUI.BeginGroup(new Rect(25, 40, 800, 400));

        GUI.Label(new Rect(25, 40, 300, 200),"From:");
        GUI.Label(new Rect(25, 60, 300, 200),"Subject:");
        GUI.Label(new Rect(100, 40, 300, 200),fName[windowID]);
        GUI.Label(new Rect(100, 60, 300, 200),fSubject[windowID]);
        GUI.Label(new Rect(25, 90, 600, 375),"Msg: \n" +fMsg[windowID]);

        GUI.EndGroup();
    }

	// Use this for initialization
	void Start () {
		currentState = DisplayStates.None;
		de = GetComponent<DialogueEngine>();
		gc = GameObject.Find("GameController").GetComponent<GameController>();
		tskctrl = gc.GetComponent<TaskController>();
		initializeEmailWindows();
	}
	
	void OnGUI() {
		GUI.skin = mySkin;

		// Integer screen sizes are divided by float fields, so a 1920×1080 screen gives a scale of
		// (1.5, 1.5).
		scale.y = Screen.height / originalHeight;
		scale.x = Screen.width  / originalWidth;
		scale.z = 1.0f;

		// Saved so that the scaling does not leak into other OnGUI drawing after this one.
		Matrix4x4 svMat = GUI.matrix;

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		switch (currentState) {
			case DisplayStates.Computer:
				DisplayComputerScreen();
				break;
			case DisplayStates.Dialogue:
				DisplayDialogue();
				break;
			default:
				break;
		}



		// Kills the scale matrix
		GUI.matrix = svMat;
	}

	void DisplayComputerScreen() {

		GUI.skin.label.normal.textColor = Color.black;

		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), currentComputer.getWallpaper());

		// Emails and windows appear only when this computer belongs to the current task; other
		// computers show just the wallpaper and taskbar. The emails are re-read every frame.
		if(currentComputer.ID() == tskctrl.getCurrentID()){
			getEmails();

                	
            // The rect and closed-flag arrays have MAX_EMAILS entries, so this loop relies on the
            // computer holding at most that many emails.
            for(int i = 0; i < fName.Length; i++) {
                     if(!windowIsClosed[i]) {
                     	// GUI.Window returns the dragged rect, and storing it keeps the window's
                     	// position across frames.
                     	windowRect[i] = GUI.Window(i, windowRect[i], myWindow, "Message (" +(i+1) + "/" + fName.Length + ")");
                     }
           	}
		}

		GUI.DrawTexture(new Rect(-80, originalHeight - 50, originalWidth+80, 50), taskBar);
			if(GUI.Button(new Rect(0, originalHeight - 50, 50, 50),string.Empty, "PowerOff")) {
				sc.PlayComputerPowerOffSound();
				// Sets the state directly instead of through SetDisplayState, so EnableMove is
				// called explicitly.
				currentState = DisplayStates.None;
				ui.EnableMove();
				if(currentComputer.ID() == tskctrl.getCurrentID())
				{
					// Powering off the current task's computer is what completes its task. For ID
					// 4 it also moves the Boss-tagged object and PartyTriggerObject to fixed
					// positions and plays the scary noise.
					tskctrl.completeCurrentTask();
					if(currentComputer.ID() == 4)
					{
						GameObject boss = GameObject.FindGameObjectWithTag("Boss");
						GameObject party = GameObject.Find("PartyTriggerObject");

						boss.transform.position = new Vector3(-7.17f, boss.transform.position.y, -0.05f);
						party.transform.position = new Vector3(party.transform.position.x, 17.72f, 0f);
						sc.PlayScaryNoise();
					}
				}
			}

	}


	public void setCurrentComputer(Computer computer) {
		currentComputer = computer;
		// Reopens all email windows at their default positions for the newly selected computer.
		initializeEmailWindows();
	}

	void DisplayDialogue() {
		GUI.skin.label.alignment = TextAnchor.UpperCenter;
		GUI.skin.label.normal.textColor = Color.black;
		GUI.skin.label.wordWrap = true;
		GUI.Box(new Rect(0,originalHeight - 200, originalWidth, 200),string.Empty);
		GUI.skin.label.fontSize = 30;
		// Reads the line that comboPointer points at, so DialogueEngine must keep it below the
		// line count while in the Dialogue state.
		GUI.Label(new Rect(originalWidth/2 - 200,originalHeight - 200,400,200), de.dialogue.speaker[de.comboPointer]);
		GUI.skin.label.fontSize = 25;
		GUI.skin.label.normal.textColor = Color.black;
		GUI.Label(new Rect(originalWidth/2 - 300,originalHeight - 140,600,200), de.dialogue.subtitles[de.comboPointer]);
	}

	public void SetDisplayState(int i) {
		currentState = (DisplayStates)i;
		// None re-enables movement and Dialogue disables it; any other state leaves canMove as it
		// is.
		if(currentState == DisplayStates.None) {
			ui.EnableMove();
		} else if (currentState == DisplayStates.Dialogue) {
			ui.DisableMove();
		}
	}
}
