using UnityEngine;

/// <summary>
/// On "levelSelect": holds the panel that fades the screen out when a level is chosen.
/// </summary>
public class levelPanel : MonoBehaviour {

	public GameObject fadePanel;	// scene: the (inactive) fade panel with an Animator that has a "fadeIn" trigger
}
