/*
 * Swaps this renderer's material to litMat and back. Before each swap to litMat it saves the
 * current material into mainMat, so switchToMainMat restores it.
 */
using UnityEngine;

public class MatChanger : MonoBehaviour {

	public Material mainMat;
	public Material litMat;
	
	public void switchToLitMat() {
		mainMat = GetComponent<Renderer>().material;
		GetComponent<Renderer>().material = litMat;
	}

	public void switchToMainMat() {
		GetComponent<Renderer>().material = mainMat;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
