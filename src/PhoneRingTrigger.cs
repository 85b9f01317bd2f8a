/*
 * When the player enters this trigger after the current task is complete, activates the phone,
 * starts it flashing and loops the ring sound.
 */
using UnityEngine;

public class PhoneRingTrigger : MonoBehaviour {

	private TaskController tksctrl;
	private PhoneTrigger phone;
	private bool canPlay = true;


	public void OnTriggerEnter2D(Collider2D other) {

		if(other.tag == "Player") {
			if(tksctrl.IsCompleted()) {
				// canPlay blocks a repeat ring until the player enters again while the task is not
				// complete.
				if(canPlay) {
					phone.gameObject.SetActive(true);
		            phone.StartFlashing();
					GetComponent<AudioSource>().loop = true;
					GetComponent<AudioSource>().Play();
					canPlay = false;
				}
			} else {
				canPlay = true;
			}
		}
	}

	// Use this for initialization
	void Start () {
		tksctrl = GameObject.Find("GameController").GetComponent<TaskController>();
		phone = GameObject.FindGameObjectWithTag("Phone").GetComponent<PhoneTrigger>();
	}
}
