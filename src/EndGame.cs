/*
 * Once RollCredits is called, scrolls this object upward and loads the Credits scene when its y
 * passes stopText. Releasing Escape while it scrolls loads Credits at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : MonoBehaviour {

	public bool crawling = false;
	public float speed = 0.2f;
	public float stopText = 0.8f;


    void Update()
    {
		CheckKeys ();
        if (!crawling)
            return;

        // speed is in units per second, so at 0.2 the text rises 0.2 units each second.
        transform.Translate(Vector3.up * Time.deltaTime * speed);
        if (gameObject.transform.position.y > stopText){
			crawling = false;
			SceneManager.LoadScene ("Credits");
		}
    }

	void CheckKeys() {
		if (crawling && Input.GetKeyUp (KeyCode.Escape)) {
			SceneManager.LoadScene ("Credits");
		}
	}
	public void RollCredits() {
		crawling = true;
	}

}
