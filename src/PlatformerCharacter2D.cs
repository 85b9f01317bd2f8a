using UnityEngine;

/// <summary>
/// Moves the player sideways at up to maxSpeed units per second and tells the Animator the speed.
/// Callers reset "Speed" to 0 when they stop the player.
/// </summary>
public class PlatformerCharacter2D : MonoBehaviour {

	[SerializeField]
	private float maxSpeed = 5f;

	public void Move(float move) {
		transform.Translate(new Vector3(move * maxSpeed * Time.deltaTime, 0, 0));
		GetComponent<Animator>().SetFloat("Speed", Mathf.Abs(move));
	}
}
