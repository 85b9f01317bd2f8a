/*
 * While the player is inside this trigger, the player gets the lit material and the dark-room
 * noise plays; exiting restores the main material and stops the noise.
 */
using UnityEngine;

public class PlayerMatTrigger : MonoBehaviour {
    SoundController sc;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<MatChanger>().switchToLitMat();
            sc.PlayDarkRoomNoise();
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<MatChanger>().switchToMainMat();
            sc.StopDarkRoomNoise();
        }
    }

	// Use this for initialization
	void Start ()
    {
        // Needs an object tagged GameController that carries a SoundController.
        sc = GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundController>();
	}
	
	// Update is called once per frame
	void Update () {}
}
