using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Move counter HUD: shows the moves left.
/// </summary>
public class TimeGUI : MonoBehaviour {

	public Text movesText;		// scene: the Text that shows the moves left
	public int moves;
	public bool startCount;		// set by levelInfo once the board is built; the out-of-moves check waits for it
	public bool timeMode;		// timed levels; every level sets it false

	void Update () {
		movesText.text = Mathf.Max(0, moves).ToString();
	}
}
