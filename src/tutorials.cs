/*
 * Builds the scripted board for levels 1, 5, 16 and 31 from fixed code tables and runs a
 * step-by-step coroutine walkthrough on it. Start fills the four 6×7 tables. genBoard then picks
 * the table matching levelManager.level, instantiates a block for each code, writes the code into
 * gridScript.board and calls startTutorial, which launches the coroutine for that level. Each
 * walkthrough step sets expectedChain and expectedColor, highlights the cells of a suggested chain
 * with highLightFish, and polls shared flags (stepCompleted, touchedHog, usedBomb,
 * finishedTalking) once per frame until something sets them. Dialogue goes through mooreyTalk,
 * which types text via typingText, and the dark overlay goes through fade; skipTutorial stops all
 * of these coroutines and reactivates the board.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;
using System.Linq;

/// <summary>
/// Lives on the same GameObject as the grid component fetched in Start, and parents every block it
/// creates to its own transform.
/// </summary>
public class tutorials : MonoBehaviour
{
	/// <summary>
	/// Map code and block ID for seaweed. genBoard gives these blocks ID 200 and lockBlocks skips
	/// them, so seaweed stays inactive even when the rest of the board is unlocked.
	/// </summary>
	public int plantID = 200;
	/// <summary>
	/// Codes from starfishID to starfishID + 9 are starfish. For example, 301 becomes a starfish
	/// whose blockScript.ID is 1 and whose sprite is starfishSprites[1], while gridScript.board
	/// records plain 300 for every starfish.
	/// </summary>
	public int starfishID = 300;
	public int yellowID = 3;
	public bool touchedSeaweed = true;
	/// <summary>
	/// Codes at or above hogID are hogfish, and what remains after subtracting it selects the
	/// prefab and ID, so 402 becomes hogs[2] with ID 2 and the tag "hog".
	/// </summary>
	public int hogID = 400;
	public bool canTalk = true;
	/// <summary>
	/// Together with expectedChain, written by each tutorial step as the colour and length of the
	/// chain being taught. tutorialTwo, tutorialThree, tutorialFour and skipTutorial all finish by
	/// setting 99 and 100.
	/// </summary>
	public int expectedColor = 2;
	/// <summary>
	/// Seconds between typed characters; mooreyTalk also uses it to size how long a message stays
	/// on screen.
	/// </summary>
	public float letterDelay = 0.2f;
	public float messageDelay = 0.5f;
	/// <summary>
	/// Overwritten by every mooreyTalk call as its countdown, so the inspector value does not
	/// survive the first message.
	/// </summary>
	public float messageSkipDelay = 0.5f;

	public grid gridScript;
	public levelInfo levelInfo;
	/// <summary>
	/// 6×7 code tables filled in Start; genBoard reads the first index as block x and the second as
	/// block y, so level1[4,3] = 303 is the starfish at blockScripts[4,3]. Codes below 50 are plain
	/// fish of that colour, and 50 plus a colour adds an ice cube; 200 is seaweed, the 300s are
	/// starfish and the 400s are hogfish.
	/// </summary>
	public int[,] level1;
	public int[,] level5;
	public int[,] level16;
	public int[,] level31;
	/// <summary>
	/// Corners of the board area; seaweed is placed from this upLeft while the other kinds use
	/// gridScript.upLeft, but the spacing for all kinds comes from these two.
	/// </summary>
	public Transform upLeft;
	public Transform botRight;
	/// <summary>
	/// Full-screen overlay whose alpha fade steps between 0 and 220; every tutorial sets it
	/// transparent before starting.
	/// </summary>
	public Image fadeSprite;
	/// <summary>
	/// Prefab attached inside a block's "parentObject" child when the block's map code carries the
	/// ice offset.
	/// </summary>
	public Transform iceCube;

	public Animator moorey;
	public Transform mooreyTextPanel;
	public Text mooreyText;
	/// <summary>
	/// panelScale is the open size of the text panel and mooreyScale the visible size of the
	/// character. mooreyTalk with last set tweens both to zero, so steps re-apply them before
	/// speaking again. The negative x mirrors the character horizontally.
	/// </summary>
	Vector3 panelScale;
	Vector3 mooreyScale;
	/// <summary>
	/// Handle of the first tutorialOne message; mooreyTalk sets it to null whenever a message ends.
	/// </summary>
	Coroutine talk;


	/// <summary>
	/// Reset to false at the start of every tutorial. tutorialThree waits on touchedHog, and
	/// tutorialOne and tutorialThree wait on usedBomb; nothing in this class sets either to true.
	/// </summary>
	public bool touchedHog = false;
	public bool usedBomb = false;

	/// <summary>
	/// Chain length the current step expects, matching the number of cells that step highlights,
	/// e.g. seven in the third tutorialOne step.
	/// </summary>
	public int expectedChain;
	/// <summary>
	/// Idle seconds between repeated hint pulses. It is counted down only by each frame's
	/// deltaTime, so the waits inside a pulse add to the cycle.
	/// </summary>
	float repeatTime = 1.5f;
	/// <summary>
	/// Reads the held state of the left mouse button rather than the press, so a button still down
	/// when a message starts ends its typing on the first frame.
	/// </summary>
	private bool HasInputDown { get { return Input.GetMouseButton(0); } }

	/// <summary>
	/// Cleared by each tutorial step and polled once per frame. No method here sets it to true, so
	/// each step ends only when other code does.
	/// </summary>
	public bool stepCompleted = false;
	/// <summary>
	/// Set false when mooreyTalk starts and true once its message has been shown for its full
	/// window or skipped; tutorials poll it to chain messages in order.
	/// </summary>
	public bool finishedTalking;

	/// <summary>
	/// Shown by startTutorial for any level and hidden when a tutorial finishes or is skipped.
	/// </summary>
	public GameObject skipButton;

	/// <summary>
	/// Must run before genBoard or lockBlocks, since both read the level tables built here.
	/// </summary>
	void Start ()
	{
		panelScale = new Vector3 (0.002f, 0.002f, 1f);
		mooreyScale = new Vector3 (-150f, 150f, 1);
		gridScript = GetComponent<grid>();
		level1 = new int[6, 7] {
			{ 0, 1, 2, 1, 3, 0, 1 },
			{ 3, 2, 3, 2, 1, 3, 0 },
			{ 1, 3, 1, 0, 0, 3, 1 },
			{ 1, 3, 200, 200, 200, 2, 0 },
			{ 1, 2, 200, 303, 200, 0, 1 },
			{ 0, 0, 200, 200, 200, 2, 2 }
		};
		level5 = new int[6, 7] {
			{ 2, 200, 300, 200, 2, 0, 1 },
			{ 0, 200, 0, 200, 2, 3, 0 },
			{ 2, 0, 3, 3, 3, 1, 3 },
			{ 1, 2, 2, 0, 2, 0, 3 },
			{ 1, 200, 1, 200, 1, 3, 2 },
			{ 1, 200, 301, 200, 1, 200, 303}
		};
		level16 = new int[6, 7] {
			{ 1, 200, 303, 200, 3, 2, 1 },
			{ 3, 200, 402, 200, 2, 0, 2 },
			{ 2, 1, 0, 2, 1, 3, 2 },
			{ 2, 2, 1, 0, 2, 0, 2 },
			{ 3, 200, 402, 200, 2, 1, 3 },
			{ 1, 200, 302, 200, 2, 200, 301 }
		};
		level31 = new int[6, 7] {
			{ 1, 200, 303, 200, 3, 2, 1 },
			{ 3, 200, 52, 200, 2, 0, 2 },
			{ 2, 51, 50, 52, 1, 3, 2 },
			{ 2, 52, 51, 50, 2, 0, 2 },
			{ 3, 200, 52, 200, 2, 1, 3 },
			{ 1, 200, 302, 200, 2, 200, 301 }
		};
	}

	/// <summary>
	/// Spacing between neighbouring blocks is the corner distance divided by boardWidth - 1 (or
	/// boardHeigth - 1): when boardWidth is 6, x index 0 lands on upLeft and x index 5 on botRight.
	/// </summary>
	public void genBoard ()
	{
		float xSegment = botRight.position.x - upLeft.position.x;
		float ySegment = botRight.position.y - upLeft.position.y;
		// Seaweed is shifted by this vector, ending 1 unit lower in world z than its zeroed local
		// z would put it, so it sits at a different depth from the fish.
		Vector3 tempos = new Vector3 (0, 0, 1);
		// Stays all zeros when the level has no table, which makes every cell code 0 and fills the
		// board with colour-0 fish.
		int[,] tempmap = new int[6, 7];
		if (gridScript.levelManager.level == 1) {
			tempmap = level1;
		}
		if (gridScript.levelManager.level == 5) {
			tempmap = level5;
		}
		if (gridScript.levelManager.level == 16) {
			tempmap = level16;
		}
		if (gridScript.levelManager.level == 31) {
			tempmap = level31;
		}
		// i walks the 6 rows of the table and becomes block x; j walks the 7 columns and becomes
		// block y.
		for (int i = 0; i < tempmap.GetLength(0); i++) {
			for (int j = 0; j < tempmap.GetLength(1); j++) {
				// Seaweed always uses block[4]. It must be tested before the generic branch, which
				// would otherwise read 200 as an ice fish with tempID 150.
				if (tempmap [i, j] == plantID) {
					Transform tempPlant = Instantiate (gridScript.block [4].transform, new Vector3 (upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					blockScript blockScript = tempPlant.gameObject.AddComponent<blockScript> ();
					blockScript.x = i;
					blockScript.y = j;
					blockScript.ID = plantID;
					blockScript.visited = false;
					blockScript.blockActive = false;
					blockScript.isMoving = false;
					tempPlant.SetParent (transform);
					tempPlant.localPosition = new Vector3 (tempPlant.localPosition.x, tempPlant.localPosition.y, 0);
					tempPlant.name = "Block[X:" + i + "Y:" + j + "]ID:" + plantID;
					tempPlant.transform.position -= tempos;
					gridScript.board [i, j] = plantID;
					// The seaweed prefab needs at least three SpriteRenderers. Each gets a random
					// scale, and the second and third get a sideways offset of 100 to 200 in
					// opposite directions plus a small z jitter, so clumps vary.
					SpriteRenderer[] tempSprites = tempPlant.GetComponentsInChildren<SpriteRenderer> ();
					tempSprites [0].transform.localScale = tempSprites[0].transform.localScale * UnityEngine.Random.Range (0.9f, 1.3f);
					tempSprites [1].transform.localScale = tempSprites[1].transform.localScale * UnityEngine.Random.Range (0.65f, 0.8f);
					tempSprites [1].transform.localPosition = tempSprites [1].transform.localPosition + new Vector3 (UnityEngine.Random.Range (100f, 200f), 0, UnityEngine.Random.Range (-1f, 1f));
					tempSprites [2].transform.localScale = tempSprites[2].transform.localScale * UnityEngine.Random.Range (0.5f, 0.6f);
					tempSprites [2].transform.localPosition = tempSprites [2].transform.localPosition - new Vector3 (UnityEngine.Random.Range (100f, 200f), 0, UnityEngine.Random.Range (-1f, 1f));
				}
				else if (tempmap [i, j] >= starfishID && tempmap [i, j] < (starfishID + 10)) {
					Transform tempStar = Instantiate (gridScript.starfish.transform, new Vector3 (gridScript.upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), gridScript.upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					blockScript blockScript = tempStar.gameObject.AddComponent<blockScript> ();
					blockScript.x = i;
					blockScript.y = j;
					// ID keeps only the colour offset while the board cell gets plain starfishID,
					// so board lookups cannot tell starfish colours apart but the block script
					// can.
					blockScript.ID = tempmap [i, j] - starfishID;
					SpriteRenderer[] tempSprites = tempStar.GetComponentsInChildren<SpriteRenderer> ();
					tempSprites [0].sprite = gridScript.starfishSprites [tempmap [i, j] - starfishID];
					blockScript.isStarfish = true;
					blockScript.visited = false;
					blockScript.blockActive = false;
					blockScript.isMoving = false;
					tempStar.SetParent (transform);
					tempStar.localPosition = new Vector3 (tempStar.localPosition.x, tempStar.localPosition.y, 0);
					tempStar.name = "Block[X:" + i + "Y:" + j + "]ID:" + starfishID;
					gridScript.board [i, j] = starfishID;
				}
				else {
					int tempID = tempmap [i, j];
					bool icecube = false;
					// Rolled for every remaining cell with a 30 percent chance. Hogfish ignore it
					// because their prefab choice is tested first.
					bool octo = UnityEngine.Random.Range (0, 100) < 30;
					// Ice offset: 52 becomes colour 2 with an ice cube. The upper bound keeps hog
					// codes out, so 402 is not reduced by 50.
					if (tempID >= 50 && tempID < hogID) {
						tempID -= 50;
						icecube = true;
					}
					// Strips the hog offset: 402 becomes 2.
					if (tempID >= hogID) {
						tempID -= hogID;
					}
					Transform tempBlock;
					// Tested on the original code, since tempID has already lost its offset.
					if (tempmap [i, j] >= hogID) {
						tempBlock = Instantiate (gridScript.hogs [tempID].transform, new Vector3 (gridScript.upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), gridScript.upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					}
					else if (octo) {
						tempBlock = Instantiate (gridScript.octoBlock [tempID].transform, new Vector3 (gridScript.upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), gridScript.upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					} else {
						tempBlock = Instantiate (gridScript.block [tempID].transform, new Vector3 (gridScript.upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), gridScript.upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					}
					blockScript blockScript = tempBlock.gameObject.AddComponent<blockScript> ();
					blockScript.x = i;
					blockScript.y = j;
					blockScript.ID = tempID;
					blockScript.visited = false;
					blockScript.blockActive = false;
					blockScript.isMoving = false;
					if (tempmap [i, j] >= hogID) {
						blockScript.isHogfish = true;
						blockScript.gameObject.tag = "hog";
					}
					tempBlock.SetParent (transform);
					tempBlock.localPosition = new Vector3 (tempBlock.localPosition.x, tempBlock.localPosition.y, 0);
					// The ice is parented with worldPositionStays false, so its computed values
					// are kept as local values rather than converted; its local scale is then
					// fixed at 170 by 150.
					if (icecube) {
						Transform tempIce = Instantiate (iceCube.transform, new Vector3 (gridScript.upLeft.position.x + i * xSegment / (gridScript.boardWidth - 1), gridScript.upLeft.position.y + j * ySegment / (gridScript.boardHeigth - 1), 0), Quaternion.identity);
					tempIce.SetParent (tempBlock.Find ("parentObject"), false);
						tempIce.localScale = new Vector3 (170, 150, 1);
						blockScript.isIcecube = true;
						blockScript.tag = "icecube";
						blockScript.iceCubeObject = tempIce.gameObject;
						blockScript.anim = blockScript.GetComponentInChildren<Animator> ();
						blockScript.animIce = blockScript.iceCubeObject.GetComponent<Animator> ();
						blockScript.anim.SetTrigger ("Stope");
					blockScript.anim.SetBool("Stope2", true);
					}
					tempBlock.name = "Block[X:" + i + "Y:" + j + "]ID:" + tempmap [i, j];
					// Unlike seaweed and starfish, ice fish and hogfish keep their full code in
					// the board, e.g. 52 or 402.
					gridScript.board [i, j] = tempmap [i, j];
				}
			}
		}
		// Runs only after every cell is placed. It then sets the level's star count to zero, marks
		// the game started and launches the walkthrough for this level.
		gridScript.sortScripts (true);
		gridScript.moveFinder.findValidRows ();
		gridScript.levelManager.currentStars = 0;
		gridScript.gameStarted = true;
		startTutorial ();
	}

	/// <summary>
	/// Starts at most one walkthrough, chosen by level; the skip button appears even when no level
	/// matches.
	/// </summary>
	public void startTutorial ()
	{
		if (gridScript.levelManager.level == 1) {
			StartCoroutine (tutorialOne ());
		}
		if (gridScript.levelManager.level == 5) {
			StartCoroutine (tutorialTwo ());
		}
		if (gridScript.levelManager.level == 16) {
			StartCoroutine (tutorialThree ());
		}
		if (gridScript.levelManager.level == 31) {
			StartCoroutine (tutorialFour ());
		}
		skipButton.SetActive (true);
	}

	/// <summary>
	/// Level 1 walkthrough: a 3-fish chain, a 6-fish chain, a 7-fish chain whose last cell is
	/// (2,5), then tapping the bomb at (2,5). Cells are (x, y) pairs on blockScripts.
	/// </summary>
	public IEnumerator tutorialOne ()
	{
		// Resets the shared flags so values left from an earlier run cannot end a step early.
		touchedSeaweed = true;
		touchedHog = false;
		usedBomb = false;
		gridScript.levelManager.isTutorial = true;
		// Starts the overlay transparent so the first fade-in begins from alpha 0.
		fadeSprite.color = new Color32 (0, 0, 0, 0);
		// Highlighted fish move by -2 in world z on their first highlight. Later pulses pass
		// Vector3.zero so the shift is applied once per highlight sequence.
		Vector3 offset = new Vector3 (0, 0, 2);
		string[] message = new string[20];
		float repeatTimer = 0;
		//ID: 200 seaweed 303 yellow
		message [0] = "Hello there :D I will show you how to play this game";
		message [1] = "This game based on collecting chains of 3 and more fish of the same color";
		message [2] = "Try to collect this chain of three pink fishes";
		message [3] = "Good job man! Now let's collect this chain of six red fishes";
		message [4] = "Seems like you got it! Now let's try to collect this chain of 9 yellow fishes";
		message [5] = "Oops! Unfortunately you can't start a chain from any fish who is below seaweed :(";
		message [6] = "But you can collect them if you'll start a chain from other side, free of seaweed!";
		message [7] = "C'mon, I believe in you xD";
		message [8] = "Everytime you collect 7 or more fishes in a single chain you'll create a bomb at the chain's end";
		message [9] = "Tap the bomb to collect all fish of the bomb's color";
		message [10] = "That's it, GL HF";
		expectedChain = 3;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		yield return new WaitForSeconds (1);
		moorey.SetTrigger ("spawn");
		// Collapses the text panel to zero so the later DOScale to panelScale grows it open.
		mooreyTextPanel.localScale *= 0;
		moorey.transform.localScale = mooreyScale;
		// On the level1 table, (4,0), (3,0) and (2,0) all hold code 1. genBoard left every block
		// inactive, so these highlighted cells are the only ones highLightFish has made active.
		highLightFish (4, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (3, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 0, offset);
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForSeconds (1);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		talk = StartCoroutine (mooreyTalk (message [2], true));
		// Hint loop: repeatTimer starts at 0, so the first pulse fires at once. The timer drops
		// only by each frame's deltaTime, so with repeatTime 1.5 and three 0.2 s waits a full
		// cycle lasts about 1.5 + 0.6 = 2.1 s.
		while (!stepCompleted) {
			if (Input.GetMouseButtonDown (0)) {
			}
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				// Rechecked before every highlight so a pulse already under way stops triggering
				// animations once the step is done.
				if (!stepCompleted) {
					highLightFish (4, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (3, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (2, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
			}
			yield return new WaitForEndOfFrame ();
		}
		// Clears the overlay from 220 to 0 between steps; the next fade(true, false) darkens it
		// again.
		StartCoroutine (fade (false, true));
		yield return new WaitForSeconds (1);
		expectedChain = 6;
		expectedColor = 0;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		highLightFish (4, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (3, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 1, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (0, 2, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 3, offset);
		yield return new WaitForSeconds (0.2f);
		repeatTimer = repeatTime;
		// Waits for the message started in the first step. If the player finished the first chain
		// while it was still typing, pulsing does not resume until it ends.
		while (!finishedTalking) {
			yield return new WaitForSeconds (0.1f);
		}
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (4, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (3, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (2, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (0, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 3, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		yield return new WaitForSeconds (1.5f);
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		highLightFish (3, 1, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 1, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 2, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 3, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (0, 4, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 5, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 5, offset);
		// (2,5) is shown in the hint but left inactive; the bomb step highlights it again, which
		// makes it active then.
		gridScript.blockScripts [2, 5].blockActive = false;
		expectedChain = 7;
		expectedColor = 3;
		repeatTimer = repeatTime;
		// Same hint loop, but repeatTimer is reset after the pulse rather than before; since the
		// waits do not decrease it, the cycle length is unchanged.
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				if (!stepCompleted) {
					highLightFish (3, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (2, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 3, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (0, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (2, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				repeatTimer = repeatTime;
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		// mooreyTalk with last set scaled the character and panel to zero, so the character is
		// spawned again and restored to mooreyScale before the next message.
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		expectedColor = 100;
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [9], true));
		StartCoroutine (fade (true, false));
		highLightFish (2, 5, offset);
		repeatTimer = repeatTime;
		yield return new WaitForSeconds (0.2f);
		// Waits on usedBomb instead of stepCompleted and pulses only (2,5), with no waits inside
		// the pulse.
		while (!usedBomb) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				highLightFish (2, 5, Vector3.zero);
				repeatTimer = repeatTime;
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		// Hands control back before the closing message, which despawns the character when done
		// because last is true.
		gridScript.levelManager.isTutorial = false;
		moorey.StopPlayback ();
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (2);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [10], true));
		skipButton.SetActive (false);

	}

	/// <summary>
	/// Level 5 walkthrough in three chain steps (four cells, eight cells, then five cells with
	/// expectedColor 100), followed by a closing message.
	/// </summary>
	public IEnumerator tutorialTwo ()
	{
		touchedSeaweed = true;
		touchedHog = false;
		usedBomb = false;
		gridScript.levelManager.isTutorial = true;
		fadeSprite.color = new Color32 (0, 0, 0, 0);
		Vector3 offset = new Vector3 (0, 0, 1.5f);
		string[] message = new string[20];
		float repeatTimer = 0;
		//ID: 200 seaweed 303 yellow
		message [0] = "Hey man, I see you're getting used to the fish bombing :D";
		message [1] = "This time I will tell you about starsfish and what they're used for";
		message [2] = "Starting from now each level's star rating will depend on amount of collected starfish";
		message [3] = "They can be collected just like any other fish of corresponding color, but they're not affected by bombs";
		message [4] = "Let's start with this white chain";
		message [5] = "Nice! You can see that starfish sticked to the side of your boat, representing your current star rating for this level";
		message [6] = "To win a level you don't have to collect any starfish, but they're used to unlock various features";
		message [7] = "Also it's quite challenging to complete a level with 3-star rating ;D";
		message [8] = "Some stars are located in hard-reached places, so plan your moves ahead!";
		message [9] = "Let's continue with this yellow chain to collect another starfish";
		message [10] = "This chain was long enough to spawn a bomb, but starfish blocked it. Keep that in mind";
		message [11] = "Keep this in mind if you want to create a bomb";
		message [12] = "Ok let's collect last starfish";
		message [13] = "That's it, have fun!";
		expectedChain = 4;
		expectedColor = 2;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		moorey.SetTrigger ("spawn");
		mooreyTextPanel.localScale *= 0;
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		// On the level5 table, (1,0), (2,1) and (1,2) hold code 0 and (0,2) holds 300, a colour-0
		// starfish, giving the four cells for expectedChain 4.
		highLightFish (1, 0, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 1, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 2, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (0, 2, offset);
		yield return new WaitForSeconds (0.2f);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		// With last false the character stays up after this message. Because StartCoroutine runs
		// mooreyTalk up to its first yield, finishedTalking is already false when the loop below
		// checks it.
		StartCoroutine (mooreyTalk (message [2], false));
		while (!finishedTalking) {
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (mooreyTalk (message [3], true));
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (1, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (2, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (1, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
				if (!stepCompleted) {
					highLightFish (0, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.2f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		expectedChain = 8;
		expectedColor = 3;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		// On the level5 table, these eight cells are seven code-3 fish ending at the code-303
		// starfish at (5,6).
		highLightFish (2, 2, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (2, 3, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (2, 4, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (1, 5, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (2, 6, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (3, 6, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 5, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (5, 6, offset);
		yield return new WaitForSeconds (0.15f);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [6], true));
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (2, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (2, 3, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (2, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (1, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (2, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (3, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (4, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (5, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (2);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		// Unlike the other steps, the message starts before the next highlights, so speaking and
		// pulsing overlap.
		StartCoroutine (mooreyTalk (message [10], true));
		expectedChain = 5;
		expectedColor = 100;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		highLightFish (5, 0, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 0, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (3, 1, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 2, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (5, 2, offset);
		yield return new WaitForSeconds (0.15f);
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (5, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (4, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (3, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (4, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (5, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [13], true));
		// Leaves the chain targets at 99 and 100, the same values skipTutorial sets.
		expectedChain = 99;
		expectedColor = 100;
		gridScript.levelManager.isTutorial = false;
		skipButton.SetActive (false);
	}

	/// <summary>
	/// Level 16 walkthrough: a path onto a hogfish, a nine-cell chain, a bomb tap, then a five-cell
	/// chain.
	/// </summary>
	public IEnumerator tutorialThree ()
	{
		touchedSeaweed = true;
		touchedHog = false;
		usedBomb = false;
		//bomb with hogfish intersection
		gridScript.levelManager.isTutorial = true;
		fadeSprite.color = new Color32 (0, 0, 0, 0);
		Vector3 offset = new Vector3 (0, 0, 1.5f);
		string[] message = new string[20];
		float repeatTimer = 0;
		//ID: 200 seaweed 303 yellow
		message [0] = "Welcome back! I'm Darrell Waltrip and this is Daytona International Speedway, last race of the season";
		message [1] = "For some unknown reason there are two red hogfish on the racing track o___O";
		message [2] = "I doubt that they came here to participate in a race for the Sprint cup, so let's clear a track";
		message [3] = "Ok, here we go";
		message [4] = "You can't collect hogfish right now. Use bomb to blow away his thorns!";
		message [5] = "*mumble* *mumble* create a bomb *missing text* *null*";
		message [6] = "Use this Legacy 7 to call a track service from the pits";
		message [7] = "         Level Up!   \n\n    ATK       +2 \n    DEF       +1 \n    SP.ATK   +2 \n    SP.DEF   +3 \n    SPD       +2 \n \n          Needles removed!";
		message [8] = "They're helpless now, so let's remove them";
		message [9] = "~~~~~~~~~~~~~~~~~~ *some text* *here* *and here*";
		message [10] = "Track is clear! Boogity boogity boogity, let's go fishin' boys and girls!";
		expectedChain = 7;
		expectedColor = 3;
		stepCompleted = false;
		StartCoroutine (fade (true, false));
		moorey.SetTrigger ("spawn");
		mooreyTextPanel.localScale *= 0;
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [3], true));
		// On the level16 table, these are six code-2 fish ending on the code-402 hogfish at (1,2).
		// This step waits on touchedHog, not stepCompleted.
		highLightFish (3, 6, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 6, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 6, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (0, 5, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 4, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (2, 3, offset);
		yield return new WaitForSeconds (0.2f);
		highLightFish (1, 2, offset);
		yield return new WaitForSeconds (0.2f);
		while (!touchedHog) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!touchedHog) {
					highLightFish (3, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (2, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (1, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (0, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (1, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (2, 3, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!touchedHog) {
					highLightFish (1, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		expectedChain = 9;
		expectedColor = 0;
		stepCompleted = false;
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1);
		StartCoroutine (fade (true, false));
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [4], true));
		// Starts like the first path but turns at (2,3) through (3,4) and (4,4) to (5,4), nine
		// cells for expectedChain 9.
		highLightFish (3, 6, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (2, 6, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (1, 6, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (0, 5, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (1, 4, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (2, 3, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (3, 4, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 4, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (5, 4, offset);
		yield return new WaitForSeconds (0.15f);
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (3, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (2, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (1, 6, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (0, 5, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (1, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (2, 3, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (3, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (4, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (5, 4, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		yield return new WaitForSeconds (1.5f);
		StartCoroutine (fade (true, false));
		expectedChain = 5;
		expectedColor = 2;
		stepCompleted = false;
		// Points out (1,2) and (4,2), which both hold 402 on the level16 table, and (5,4), the
		// last cell of the previous chain; only (5,4) keeps pulsing while usedBomb is false.
		highLightFish (1, 2, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 2, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (5, 4, offset);
		yield return new WaitForSeconds (0.15f);
		while (!usedBomb) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!usedBomb) {
					highLightFish (5, 4, Vector3.zero);
				}
			}
			yield return new WaitForEndOfFrame ();
		}
		StartCoroutine (fade (false, true));
		moorey.SetTrigger ("spawn");
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (1.5f);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		StartCoroutine (mooreyTalk (message [8], true));
		StartCoroutine (fade (true, false));
		expectedChain = 5;
		expectedColor = 100;
		stepCompleted = false;
		highLightFish (2, 0, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (3, 0, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (3, 1, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (4, 2, offset);
		yield return new WaitForSeconds (0.15f);
		highLightFish (5, 2, offset);
		yield return new WaitForSeconds (0.15f);
		while (!stepCompleted) {
			repeatTimer -= Time.deltaTime;
			if (repeatTimer < 0) {
				repeatTimer = repeatTime;
				if (!stepCompleted) {
					highLightFish (2, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (3, 0, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (3, 1, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (4, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
				if (!stepCompleted) {
					highLightFish (5, 2, Vector3.zero);
				}
				yield return new WaitForSeconds (0.15f);
			}
			yield return new WaitForEndOfFrame ();
		}
		// Unlike tutorialOne and tutorialTwo, no closing message follows; the overlay clears and
		// the chain targets are reset.
		StartCoroutine (fade (false, true));
		expectedChain = 99;
		expectedColor = 100;
		gridScript.levelManager.isTutorial = false;
		skipButton.SetActive (false);
	}

	/// <summary>
	/// Level 31 walkthrough: two messages, with no highlights and no overlay fades.
	/// </summary>
	public IEnumerator tutorialFour ()
	{
		touchedSeaweed = true;
		touchedHog = false;
		usedBomb = false;
		gridScript.levelManager.isTutorial = true;
		fadeSprite.color = new Color32 (0, 0, 0, 0);
		Vector3 offset = new Vector3 (0, 0, 1.5f);
		string[] message = new string[20];
		message [0] = "Some fish stuck in ice blocks, which can be shattered by matching";
		message [1] = "Captain said these shiny things are ice blocks. Smash 'em once to break 'em up";
		message [2] = "Break all ice blocks to win. GL HF";
		moorey.SetTrigger ("spawn");
		mooreyTextPanel.localScale *= 0;
		moorey.transform.localScale = mooreyScale;
		yield return new WaitForSeconds (2);
		mooreyTextPanel.DOScale (panelScale, 0.2f);
		stepCompleted = false;
		// Message [0] keeps the character up and message [2], with last true, despawns it; each
		// wait polls finishedTalking every 0.1 s.
		StartCoroutine (mooreyTalk (message [0], false));
		while (!finishedTalking) {
			yield return new WaitForSeconds (0.1f);
		}
		StartCoroutine (mooreyTalk (message [2], true));
		while (!finishedTalking) {
			yield return new WaitForSeconds (0.1f);
		}

		expectedChain = 99;
		expectedColor = 100;
		gridScript.levelManager.isTutorial = false;
		mooreyTextPanel.DOScale (new Vector3 (0, 0, 1), 0.2f);
		moorey.SetTrigger ("despawn");
		moorey.transform.DOScale (new Vector3 (0, 0, 1), 0.5f);
		skipButton.SetActive (false);
		yield return new WaitForSeconds (.1f);
	}

	/// <summary>
	/// Appends one character per letterDelay, so at 0.2 s a 50-character message takes 10 s. The
	/// talk bool stays true while typing, and mooreyTalk clears it itself when it stops this
	/// coroutine early.
	/// </summary>
	public IEnumerator typingText (string message, float letterDelay, float delay)
	{
		mooreyText.text = string.Empty;
		moorey.SetBool ("talk", true);
		foreach (char letter in message.ToCharArray()) {
			mooreyText.text += letter;
			yield return new WaitForSeconds (letterDelay);
		}
		moorey.SetBool ("talk", false);
		// mooreyTalk passes 0, so its calls never take this trailing wait.
		if (delay > 0) {
			yield return new WaitForSeconds (delay);
		}
	}

	/// <summary>
	/// Sets blockActive to unblock on every block except seaweed, using level1's 6×7 size as the
	/// board size, so Start must have run and blockScripts must be filled.
	/// </summary>
	public void lockBlocks (bool unblock)
	{
		for (int i = 0; i < level1.GetLength (0); i++) {
			for (int j = 0; j < level1.GetLength (1); j++) {
				// Compares blockScript.ID; starfish IDs hold only their colour offset, so starfish
				// are toggled like fish.
				if (gridScript.blockScripts [i, j].ID != plantID) {
					gridScript.blockScripts [i, j].blockActive = unblock;
				}
			}
		}
	}

	/// <summary>
	/// Marks one cell as part of the hint: it plays highlightChain, clears isMoving, shifts the
	/// block by -offset in world position and makes it active. Shifts add up across calls, and
	/// blockActive is not reset here, so a highlighted cell stays active after the hint moves on.
	/// </summary>
	public void highLightFish (int x, int y, Vector3 offset)
	{
		gridScript.blockScripts [x, y].anim.SetTrigger("highlightChain");
		gridScript.blockScripts [x, y].isMoving = false;
		gridScript.blockScripts [x, y].transform.position -= offset;
		gridScript.blockScripts [x, y].blockActive = true;
	}

	/// <summary>
	/// fadeIn raises alpha from 0 in steps of 10, each after a 0.01 s wait, and stops after writing
	/// 210; fadeOut starts from 220 and writes 210 down to 0. With neither flag set, it steps down
	/// from the sprite's current alpha, and since the other branches write only multiples of 10,
	/// this lands exactly on 0. If both flags are set, alpha starts at 220 and only the fade-out
	/// runs.
	/// </summary>
	public IEnumerator fade (bool fadeIn, bool fadeOut)
	{
		Color32 tempColor = fadeSprite.color;
		byte alpha = tempColor.a;
		if (fadeIn) {
			alpha = 0;
		}
		if (fadeOut) {
			alpha = 220;
		}
		if (fadeIn) {
			while (alpha < 220) {
				fadeSprite.color = new Color32 (0, 0, 0, alpha);
				alpha += 10;
				yield return new WaitForSeconds (0.01f);
			}
		}
		if (fadeOut) {		
			while (alpha > 0) {
				alpha -= 10;
				fadeSprite.color = new Color32 (0, 0, 0, alpha);
				yield return new WaitForSeconds (0.01f);
			}
		}
		if (!fadeIn && !fadeOut && alpha > 0) {
			while (alpha > 0) {
				alpha -= 10;
				fadeSprite.color = new Color32 (0, 0, 0, alpha);
				yield return new WaitForSeconds (0.01f);
			}
		}
	}

	/// <summary>
	/// Shows one message by starting typingText, then keeps it up for its length times letterDelay
	/// plus 3 seconds; at 0.2 s, 40 characters stay 8 + 3 = 11 s. Holding the button during that
	/// time stops the typing, shows the full text and ends the wait after that frame.
	/// </summary>
	public IEnumerator mooreyTalk (string message, bool last)
	{
		finishedTalking = false;
		Coroutine cor = StartCoroutine (typingText (message, letterDelay, 0));
		messageSkipDelay = message.Length * letterDelay + 3;
		while (messageSkipDelay > 0) {
			messageSkipDelay -= Time.deltaTime;
			if (HasInputDown) {
				messageSkipDelay = 0;
				StopCoroutine (cor);
				mooreyText.text = message;
				moorey.SetBool ("talk", false);
			}
			yield return new WaitForEndOfFrame ();
		}
		finishedTalking = true;
		// last tweens the panel and character to zero and plays despawn; a later message must
		// respawn the character and reopen the panel first, as the tutorials do.
		if (last) {
			mooreyTextPanel.DOScale (new Vector3 (0, 0, 1), 0.2f);
			moorey.SetTrigger ("despawn");
			moorey.transform.DOScale (new Vector3 (0, 0, 1), 0.5f);
		}

		talk = null;
	}

	/// <summary>
	/// Plays Blink on the eight cells with x 3 to 5 and y 2 to 4 other than (4,3), which on the
	/// level1 table form the seaweed ring around the code-303 starfish, and shifts each by -offset.
	/// </summary>
	public void seaweedAnimation (Vector3 offset)
	{
		gridScript.blockScripts [3, 2].anim.SetTrigger ("Blink");
		gridScript.blockScripts [3, 2].transform.position -= offset;
		gridScript.blockScripts [4, 2].anim.SetTrigger ("Blink");
		gridScript.blockScripts [4, 2].transform.position -= offset;
		gridScript.blockScripts [5, 2].anim.SetTrigger ("Blink");
		gridScript.blockScripts [5, 2].transform.position -= offset;
		gridScript.blockScripts [3, 3].anim.SetTrigger ("Blink");
		gridScript.blockScripts [3, 3].transform.position -= offset;
		gridScript.blockScripts [5, 3].anim.SetTrigger ("Blink");
		gridScript.blockScripts [5, 3].transform.position -= offset;
		gridScript.blockScripts [3, 4].anim.SetTrigger ("Blink");
		gridScript.blockScripts [3, 4].transform.position -= offset;
		gridScript.blockScripts [4, 4].anim.SetTrigger ("Blink");
		gridScript.blockScripts [4, 4].transform.position -= offset;
		gridScript.blockScripts [5, 4].anim.SetTrigger ("Blink");
		gridScript.blockScripts [5, 4].transform.position -= offset;
	}

	/// <summary>
	/// StopAllCoroutines ends the running walkthrough and any mooreyTalk, typingText or fade
	/// started by this component. DOTween tweens keep running, so the panel and character are
	/// tweened to zero separately below.
	/// </summary>
	public void skipTutorial ()
	{
		StopAllCoroutines ();
		skipButton.SetActive (false);
		// Steps the overlay down from whatever alpha the interrupted fade left.
		StartCoroutine (fade (false, false));
		// Every non-seaweed block becomes active, since highlights activated only the hinted
		// cells.
		lockBlocks (true);
		// The same end values tutorialTwo, tutorialThree and tutorialFour set when they finish.
		expectedChain = 99;
		expectedColor = 100;
		gridScript.levelManager.isTutorial = false;
		mooreyTextPanel.DOScale (new Vector3 (0, 0, 1), 0.2f);
		moorey.SetTrigger ("despawn");
		moorey.transform.DOScale (new Vector3 (0, 0, 1), 0.5f);
	}
}
