using UnityEngine;

public class partyTrigger : MonoBehaviour {

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<MatChanger>().switchToMainMat();

            GameObject boss = GameObject.FindGameObjectWithTag("Boss");
            // Moves the boss to x = -11 and z = -0.05, keeping its height.
            boss.transform.position = new Vector3(-11f, boss.transform.position.y, -0.05f);
            GameObject.FindGameObjectWithTag("Boss").GetComponent<MatChanger>().switchToMainMat();

            // The Boss, EndRoom, GameController and Credits objects must all exist, or a lookup
            // fails.
            Destroy(GameObject.FindGameObjectWithTag("EndRoom"));

            GetComponent<AudioSource>().Play();

            GameObject.FindGameObjectWithTag("GameController").GetComponent<SoundController>().PlayPartyMusic();

            GameObject.Find("Credits").GetComponent<EndGame>().RollCredits();

            // Removing this script, not its object, lets the party start only once and its sound
            // play on.
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
