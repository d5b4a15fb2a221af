using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Score HUD and the level's goals (the win condition). Its child 0 is the spot the points fly to.
/// Goal ids: 0-3 fish of that colour, 4-7 fish of colour id-4 caught in a chain of 5 or more,
/// 8 ice cubes broken, 10-13 the palette fish of colour id-10.
/// </summary>
public class ScoreGUI : MonoBehaviour {

	public Text scoreText;			// scene: the Text that shows the score
	public GameObject[] goalSlots;	// scene: one object per goal slot (4), hidden when unused
	public Image[] goalImages;		// scene: each slot's Image, gets the goal's sprite
	public Text[] goalTexts;		// scene: each slot's Text, shows what is still to do
	public Sprite[] goalSprites;	// scene: one sprite per goal id (index 0-13, 9 unused)

	public int score;
	public int tempScore;			// score at the last addPoints, shown by the lose popup
	public bool levelWon;
	public bool levelStarted;
	public int currentCubes;		// ice cubes shattered by the penguin this level

	// The combo length in grid.pointsAnimation; goals 4-7 count only fish from such chains.
	const int comboChain = 5;

	int[] goals = new int[0];
	int[] targets = new int[0];
	int[] progress = new int[0];

	public void setupGoals(int count, int goal1, int target1, int goal2, int target2, int goal3, int target3, int goal4, int target4) {
		int[] allGoals = { goal1, goal2, goal3, goal4 };
		int[] allTargets = { target1, target2, target3, target4 };
		goals = new int[count];
		targets = new int[count];
		progress = new int[count];
		for (int i = 0; i < count; i++) {
			goals[i] = allGoals[i];
			targets[i] = allTargets[i];
		}
		for (int i = 0; i < goalSlots.Length; i++) {
			goalSlots[i].SetActive(i < count);
			if (i < count) {
				goalImages[i].sprite = goalSprites[goals[i]];
				showGoal(i);
			}
		}
		currentCubes = 0;
		levelWon = false;
		levelStarted = true;
	}

	/// <summary>
	/// Called once per fish (or ice cube) removed, with the chain's length (0 when not from a chain).
	/// </summary>
	public void checkAndUpdateGoals(int id, int chainLength) {
		bool allDone = true;
		for (int i = 0; i < goals.Length; i++) {
			bool counts = goals[i] >= 4 && goals[i] <= 7 ? id == goals[i] - 4 && chainLength >= comboChain : goals[i] == id;
			if (counts && progress[i] < targets[i]) {
				progress[i]++;
				showGoal(i);
			}
			if (progress[i] < targets[i]) {
				allDone = false;
			}
		}
		if (allDone && goals.Length > 0) {
			levelWon = true;
		}
	}

	void showGoal(int i) {
		goalTexts[i].text = (targets[i] - progress[i]).ToString();
	}

	// x is not used: every caller passes 0.
	public void addPoints(int points, int x) {
		score += points;
		tempScore = score;
		updateScore();
	}

	public void updateScore() {
		scoreText.text = score.ToString();
	}
}
