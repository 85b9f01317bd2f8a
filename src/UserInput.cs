/*
 * Turns input and trigger contacts into actions. Horizontal movement runs in FixedUpdate while
 * canMove is true. W/Up or S/Down ride the elevator, and F opens the current task's computer or
 * stops the phone. Trigger enter and exit record which elevator, computer or phone the player is
 * at. Elevator, DisplayController and DialogueEngine switch canMove through the public methods.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class UserInput : MonoBehaviour
{

    [SerializeField]
    private DisplayController dp;

    private PlatformerCharacter2D m_Character;
    private TaskController tskctrl;
    private bool isInElevator;
    private bool isAtComputer;
    private bool isAtPhone;
    private bool canMove;

    private Elevator elevator;
    private Computer computer;
    private PhoneTrigger phone;

    private void Awake()
    {
        m_Character = GetComponent<PlatformerCharacter2D>();
        tskctrl = GameObject.Find("GameController").GetComponent<TaskController>();
        canMove = true;
    }

    private void Update()
    {
        if(Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow)) {
            // Refused while the car is moving, so ToggleMove is never called twice during one
            // ride.
            if(isInElevator && !elevator.IsElevatorMoving()) {
                elevator.AttachRider(gameObject);
                elevator.MoveElevatorUp();
            }
        } else if(Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow)) {
            if(isInElevator && !elevator.IsElevatorMoving()) {
                elevator.AttachRider(gameObject);
                elevator.MoveElevatorDown();
            }
        } else if(Input.GetKeyUp(KeyCode.F)) {
            // Opens only the current task's computer. The Computer state leaves movement alone,
            // so movement is disabled here.
            if(isAtComputer && computer != null && computer.ID() == tskctrl.getCurrentID()) {
                dp.SetDisplayState((int)DisplayController.DisplayStates.Computer);
                DisableMove();
                dp.setCurrentComputer(computer);
            }
            if(isAtPhone && phone != null) {
                phone.StopRinging();
            }
        }
    }


    private void FixedUpdate()
    {
        if(canMove) {
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            // Move receives the raw axis value, which ranges from -1 to 1.
            m_Character.Move(h);
        }
    }
    

    public void OnTriggerEnter2D(Collider2D other) {
        if(other.tag == "Elevator") {
            isInElevator = true;
            elevator = other.GetComponent<Elevator>();
        }  else if (other.tag == "Computer") {
            isAtComputer = true;
            // computer is set only for the current task's computer. At any other computer it stays
            // null, so F does nothing there.
            if(other.GetComponent<Computer>().ID() == tskctrl.getCurrentID()) {
                computer = other.GetComponent<Computer>();
            }
        } else if(other.tag == "Phone") {
            isAtPhone = true;
            phone = other.GetComponent<PhoneTrigger>();
        }
    }

    public void OnTriggerExit2D(Collider2D other) {

        if(other.tag == "Elevator") {
            isInElevator = false;
            // Clearing the reference on exit stops the F and elevator keys from acting once the
            // player has left.
            elevator = null;
        } else if (other.tag == "Computer") {
            isAtComputer = false;
            computer = null;
        } else if(other.tag == "Phone") {
            isAtPhone = false;
            phone = null;
        }
            
    }

    /// <summary>
    /// Flips the flag rather than setting it, so calls must come in pairs; Elevator calls it at the
    /// start and end of each ride.
    /// </summary>
    public void ToggleMove() {
        canMove = !canMove;
    }

    public void EnableMove() {
        canMove = true;
    }

    public void DisableMove() {
        canMove = false;
    }
}
