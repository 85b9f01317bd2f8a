/*
 * Moves the elevator car between floor 0 and TOP_FLOOR, carrying the player with it. UserInput
 * attaches the player as rider and calls MoveElevatorUp or MoveElevatorDown. SetDestination
 * parents the rider to the car and freezes their movement. Update then eases the car toward the
 * target each frame, snaps it into place and releases the rider.
 */
using UnityEngine;

public class Elevator : MonoBehaviour {

	private const int TOP_FLOOR = 4;
	private const float LEVEL_OFFSET = 4f;
	private const float STUPID_OFFSET = 1.57f;
	private int currentFloor;
	public bool isMoving;
	private Vector2 newPosition;

	private GameObject rider;

	// Use this for initialization
	void Start () {
		currentFloor = 0;
		isMoving = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving) {
			// Each frame covers a fraction LEVEL_OFFSET × deltaTime of the remaining gap, so the
			// car slows as it nears the target and needs the snap below to finish.
			transform.position = Vector2.LerpUnclamped(transform.position, newPosition, LEVEL_OFFSET * Time.deltaTime);
			if(Vector3.Distance(transform.position, newPosition) <= 0.03f) {
				transform.position = newPosition;
				isMoving = false;
				// Unparenting and ToggleMove undo what SetDestination did at the start of the
				// ride.
				rider.transform.parent = null;
				rider.GetComponent<UserInput>().ToggleMove();
				rider = null;
			}
		}
	}

	public void MoveElevatorUp() {
		if(currentFloor < TOP_FLOOR) {
			currentFloor++;
			SetDestination(LEVEL_OFFSET);
		}
	}

	public void MoveElevatorDown() {
		if(currentFloor > 0) {
			currentFloor--;
			SetDestination(LEVEL_OFFSET);
		}
	}

	/*
		Sets the destination of the elevator to move to, and starts the motion.
	*/
	private void SetDestination(float yOffset) {
		if(!isMoving) {
			// AttachRider must be called first. The rider's walk animation is set to zero speed so
			// it does not play while riding.
			rider.GetComponent<UserInput>().ToggleMove();
			rider.transform.parent = transform;
			rider.GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(0));
			isMoving = true;
		}
		// The target height is floor × 4 plus 1.57, so floor 2 gives y = 9.57; x stays where the
		// car is.
		newPosition = new Vector2(transform.position.x, yOffset * currentFloor + STUPID_OFFSET);
	}

	public bool IsElevatorMoving() {
		return isMoving;
	}

	public void AttachRider(GameObject go) {
		rider = go;
	}
}
