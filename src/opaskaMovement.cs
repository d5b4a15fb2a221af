using UnityEngine;

/// <summary>
/// On "opaskaContainer": the chest power-up's chest.
/// </summary>
public class opaskaMovement : MonoBehaviour {

	// Plays the chest's appearance (trigger "spawn" on this object's Animator).
	public void spawnOpaska() {
		GetComponent<Animator>().SetTrigger("spawn");
	}
}
