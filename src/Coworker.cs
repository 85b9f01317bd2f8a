/*
 * Destroys its own GameObject when given a scene number equal to its ID.
 */
using UnityEngine;

public class Coworker : MonoBehaviour {

	public int ID;
	
    public void Suicide(int scene)
    {
        if (ID == scene)
        {
            Destroy(gameObject);
        }
    }
}
