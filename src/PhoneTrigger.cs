using UnityEngine;
using System.Collections;

/// <summary>
/// Blinks the attention ring until StopRinging, then starts the opening cutscene on the first
/// answer and the next task on later ones.
/// </summary>
public class PhoneTrigger : MonoBehaviour {
    TaskController tksctrl;
    public DialogueEngine dc;
    IEnumerator flashing;
    public GameObject attentionRing;
    GameObject pc;
    bool firstScene = true;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Kept so StopRinging can reach the player's Animator, so the player must enter before
            // the phone is answered.
            pc = other.gameObject;
        }
    }

	// Use this for initialization
	void Start () {
        tksctrl = GameObject.Find("GameController").GetComponent<TaskController>();

        StartFlashing();
	}

    // Co-routine for flashing the attention ring
    IEnumerator Flash()
    {
        // Each pass toggles the ring once, so a full on-off blink takes 3 seconds.
        yield return new WaitForSeconds(1.5f);

        attentionRing.SetActive(!attentionRing.activeSelf);

        // Each pass starts a fresh copy of itself, so the flashing never ends on its own.
        StartFlashing();
    }
        // Helper function
        public void StartFlashing()
        {
            // Stored on every restart so StopCoroutine always targets the copy now waiting.
            flashing = Flash();
            StartCoroutine(flashing);
        }

    public void StopRinging()
    {
        StopCoroutine(flashing);
        attentionRing.SetActive(false);

        // The player character does not have direct access to this trigger.
        // Don't forget to use GetComponent, to access any scripts attached to
        // ANOTHER game object.

        // This code handles the cutscene scenario
        if (firstScene)
        {
            // Only the first answer plays the cutscene.
            firstScene = false;

            pc.GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(0));
            dc.InitalizeDialogueEngine();

            // also needs to stop the ring
            GameObject.Find("PhoneRing").GetComponent<AudioSource>().loop = false;
        }

        // If it came out of the cutscene scenario, do the real scenario
        else
        {
            // moves to next task
            if (tksctrl.nextTask())
            {
                pc.GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(0));
                dc.SetNewScene();
            }

            GameObject.Find("PhoneRing").GetComponent<AudioSource>().loop = false;
        }
    }
}
