/*
 * Builds and runs a grid of fish blocks for a Unity scene. GenBoard reads a level layout from
 * levelArrays, instantiates one prefab per cell, and records each cell's ID in board and its
 * spawned blockScript in blockScripts. When a chain is released, removeBlocks clears its cells by
 * writing 10 into board. removeColor does the same for colour bombs, and useDynamite does it for
 * dynamite. blocksFall then shifts the column down, spawnNewBlock refills every cell marked 10,
 * and sortScripts rebuilds blockScripts and blockSprites from the child hierarchy. handleHogs and
 * handleIce run before each clear to unlock special blocks. pointsAnimation shows the score
 * popups, and Update drives the bomb cooldown, the star flight and mouse release.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;


public class grid : MonoBehaviour
{
	/// <summary>
	/// One int per cell, indexed [x, y]: a colour index for ordinary fish, plantID, starfishID, or
	/// 10 for a cell emptied by a removal and waiting for spawnNewBlock. Blocks fall toward larger
	/// y.
	/// </summary>
	public int[,] board;
	public int boardWidth;
	public int boardHeigth;
	public Color32 fadeColor;
	public Color32 originalColor;
	public Transform mooreyPowerup;
	public Transform combo;
	/// <summary>
	/// Ordinary fish prefabs. Random picks use Random.Range(0, block.Length - 1), whose upper bound
	/// is exclusive, so the last entry is only reached by explicit index, as block[4] is for
	/// plants.
	/// </summary>
	public Transform[] block;
	public Transform[] octoBlock;
	public Transform[] frogBlock;
	public Transform upLeft;
	public Transform botRight;
	public Transform starfish;
	public Transform[] selectedLine;
	public blockScript blockScript;
	public int plantID = 200;
	public int starfishID = 300;
	public int yellowID = 3;
	public float previousSpawn;
	public ScoreGUI scoreGUI;
	public TimeGUI timeGUI;
	public Transform pointsPopup;
	public levelInfo levelInfo;
	public Text pointsText;
	public levelManager levelManager;
	public Transform bubble;
	/// <summary>
	/// Static, so every instance shares it. removeBlocks and removeColor clear it, and a delayed
	/// Invoke of makeClickable restores it.
	/// </summary>
	public static bool clickable = true;
	public rodLine rod;
	public float speed = 0.5f;
	/// <summary>
	/// Set in Start to 5 / boardWidth and multiplied into the base block scale of 150 in
	/// enlargeNearbyBlocks3.
	/// </summary>
	public float scaleFactor;
	public Sprite[] bombSprite;
	public float inactiveAlpha = 0.5f;
	public levelArrays levels;
	public moveFinder moveFinder;
	/// <summary>
	/// Seconds left before blockScript.bombCooldown is released. Update counts it down by frame
	/// time, and a fired bomb in removeBlocks sets it to 1.
	/// </summary>
	public float bombCooldownTime;
	public float bigScale = 1.5f;
	public float mediumScale = 1.25f;
	public float smallScale = 1.1f;
	public Transform star1;
	public Transform star2;
	public Transform star3;
	public Transform starTemp;
	public Transform starSlot;
	/// <summary>
	/// Time.time when the current star flight began. moveStar derives its interpolation fraction
	/// from it.
	/// </summary>
	public float startTime;
	public bool star1Moving = false;
	/// <summary>
	/// While true, removeColor skips its refill pass, so cells marked 10 stay empty.
	/// </summary>
	public bool starfishQueue;
	public bool gameStarted = false;
	public Animator skyAnim;
	public Animator fadeSprite;
	public int tempLerpX; 
	public int tempLerpY;
	public bool tempLerp = false;
	public collectFish collectFish;
	public Transform boat;
	public Transform[] hogs;
	public Sprite[] fishBodySprite;
	public Sprite[] fishFinSprite;
	public Sprite[] fishTailSprite;
	public Sprite[] starfishSprites;
	public Sprite[] dreamfishSprite;
	public Sprite[] uniqueColorSprites;
	public Transform dreamfishBlock;
	public tutorials tutorial;
	public powerupScript powerups;
	public int hogChance = 3;
	/// <summary>
	/// Third dimension of blockSprites. sortScripts assumes each block contributes exactly this
	/// many SpriteRenderers, in hierarchy order.
	/// </summary>
	public int spritesInObject = 4;
	public Transform chestPrefab;
	private SpriteRenderer[] blockSpritesList;
	/// <summary>
	/// Sprite renderers per cell, [x, y, slot], filled by sortScripts and recoloured by alphaFade
	/// and the bomb branch of removeBlocks.
	/// </summary>
	private SpriteRenderer[,,] blockSprites;
	private blockScript[] blockScriptsList;
	/// <summary>
	/// Block components per cell, kept in step with board by blocksFall and rebuilt from their own
	/// x and y by sortScripts.
	/// </summary>
	public blockScript[,] blockScripts;
	private GameObject[] blockObjects;
	
	//used to check the board array when creating our grid, starfish and chest should have "random" values is some cases
	
	void Start()
	{
        // Example: width 5 gives 1, width 7 gives about 0.714, so the blocks of a wider board are
        // drawn smaller.
        scaleFactor = 5f / boardWidth;
        // The arrays are sized from inspector values, so boardWidth and boardHeigth must be set
        // before Start runs.
        board = new int[boardWidth, boardHeigth];
		blockScripts = new blockScript[boardWidth, boardHeigth];
		blockSprites = new SpriteRenderer[boardWidth, boardHeigth, spritesInObject];
		blockScript = GetComponent<blockScript> ();
		tutorial = GetComponent<tutorials> ();
		moveFinder = GetComponent<moveFinder> ();
		// Needs a scene object named exactly levelManager, or GetComponent is called on null.
		levelManager = GameObject.Find("levelManager").GetComponent<levelManager>();
		levels = GetComponent<levelArrays> ();
		fadeColor = new Color32(50, 59, 111, 255);
		originalColor = new Color32(255, 255, 255, 255);

		// With dreamfish active, prefab slot 1 is swapped for the dreamfish block before any
		// spawn, so both GenBoard and spawnNewBlock use it.
		if (levelManager.dreamfishActivated) {
			block [1] = dreamfishBlock;
		}
	}	

	/// <summary>
	/// Cell (x, y) is placed at upLeft + (x * xSegment / (boardWidth - 1), y * ySegment /
	/// (boardHeigth - 1)), so index 0 sits on upLeft and the last index on botRight. Example:
	/// upLeft.x -2 and botRight.x 2 on width 5 give a step of 1, so x = 3 lands at 1. Width and
	/// height must be at least 2, since each step divides by one less than the count.
	/// </summary>
	public void GenBoard(){
		Vector2 upLeftPos = new Vector2 (upLeft.position.x,upLeft.position.y);
		Vector2 botRightPos = new Vector2 (botRight.position.x,botRight.position.y);
		float xSegment = botRightPos.x - upLeftPos.x;
		float ySegment = botRightPos.y - upLeftPos.y;
		
		//[X,Y] to get rectangle grid (Remember to remove one from length) row == Y, column == X
		int tempID;								
		// Marks colour indices already given to a starfish, so that each starfish on the board
		// gets a different colour.
		int[] isDesiredFish = new int[4];		//4 set for the amount of ID´s we have (RED,WHITE,YELLOW,PINK)

		for (int x = 0; x < board.GetLength(0); x++) {
			for(int y = 0; y < board.GetLength(1); y++){
				// Layout values read here: 200 plant, 300 starfish, 400 to 499 hog, 500 and above
				// palette colour, 50 to 60 ice. Every other value spawns a random ordinary fish.
				tempID = levels.levelArray[levelManager.level, x, y];
				if (tempID == plantID) {
					Transform transform = Instantiate (block [4].transform, new Vector3 (upLeftPos.x + x * xSegment / (boardWidth - 1), upLeftPos.y + y * ySegment / (boardHeigth - 1), 0), Quaternion.identity);
					// The blockScript is added at runtime, so all of its state comes from the
					// assignments below.
					blockScript blockScript = transform.gameObject.AddComponent<blockScript>();
					blockScript.x = x;
					blockScript.y = y;
					blockScript.ID = plantID;
					blockScript.visited = false;
					// Plants are inactive, and board keeps plantID for them, which stops
					// blocksFall and canBeEnlarged from using their cells.
					blockScript.blockActive = false;

                    blockScript.isMoving = false;

					transform.SetParent(this.transform);
					
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
					transform.name = "Block[X:" + x + "Y:" + y + "]ID:" + plantID;
					board[x, y] = plantID;

					SpriteRenderer[] renderers = transform.GetComponentsInChildren<SpriteRenderer>();
					// Renderer 0 is grown by a random 1 to 1.3 times. Renderers 1 and 2 are scaled
					// to zero and pushed 100 to 200 units sideways, so only the plant body shows.
					renderers[0].transform.localScale = renderers[0].transform.localScale * Random.Range(1f,1.3f);
					renderers[1].transform.localScale *= 0;
					renderers[1].transform.localPosition += new Vector3(Random.Range(100f,200f),0,Random.Range(-1f,1f));
					renderers[2].transform.localScale *= 0;
					renderers[2].transform.localPosition -= new Vector3(Random.Range(100f,200f),0,Random.Range(-1f,1f));

				}else if(tempID == starfishID){			//spawn random starfish on board
                    // With five prefabs this yields 0 to 3, matching the four slots of
                    // isDesiredFish.
                    int random = Random.Range(0, block.Length - 1);    //pick random int, with regards to which block prefabs we have.
                    bool isDone = false;    //used to loop through our int options

					Transform transform = Instantiate(starfish.transform, new Vector3(upLeftPos.x + x * xSegment / (boardWidth - 1), upLeftPos.y + y * ySegment / (boardHeigth - 1), 0), Quaternion.identity);
					blockScript blockScript = transform.gameObject.AddComponent<blockScript>();

					// Re-rolls until a free colour slot is found. The layout may therefore hold at
					// most as many starfish as there are slots, since the loop only exits on a
					// free one.
					while (!isDone) {					//method to get truely random starfish within the block prefab spectrum
						if (isDesiredFish[random] == 0) {
							// The script carries the colour index, while board records starfishID
							// for the cell.
							blockScript.ID = random;
                            isDesiredFish[random] = 1;
						    isDone = true;
							SpriteRenderer[] renderers = transform.GetComponentsInChildren<SpriteRenderer> ();
							renderers [0].sprite = starfishSprites [random];
						} else {
							random = Random.Range (0, block.Length - 1);
						}
					}

					blockScript.x = x;
					blockScript.y = y;
					blockScript.isStarfish = true;
					blockScript.visited = false;
					blockScript.blockActive = true;

                    blockScript.isMoving = false;

					transform.SetParent(this.transform);
					
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
					transform.name = "Block[X:" + x + "Y:" + y + "]ID:" + starfishID;
					board[x, y] = starfishID;

				}else{												    //spawn a random block

                    int random = Random.Range(0, block.Length - 1);     //pick random int, with regards to which block prefabs we have.
                    // A value from 0 to 99: 0 to 10 selects a frog, 11 to 30 an octo, and anything
                    // higher a plain block. Hog and palette cells ignore it.
                    int randomBlockType = Random.Range(0, 100);         //Determines if its a octo/frog or a normal block

					Transform transform;

					// Hogs reuse the random colour index to pick from the hogs array, so the hog's
					// colour matches its ID.
					if(tempID >= 400 && tempID < 500){
						transform = Instantiate (hogs[random].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
					}else if(randomBlockType <= 10 && tempID < 500){	//10% chance to spawn a frog, (400-499) reserved for hogs.
						transform = Instantiate (frogBlock[random].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
					}else if(randomBlockType > 10 && randomBlockType <= 30 && tempID < 500){	//20% chance to spawn a octo, (400-499) reserved for hogs.
						transform = Instantiate (octoBlock[random].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
					}else{
						transform = Instantiate (block[random].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
					}
					
					blockScript blockScript = transform.gameObject.AddComponent<blockScript>();
					
					blockScript.x = x;
					blockScript.y = y;
					blockScript.ID = random;
					blockScript.visited = false;
					blockScript.blockActive = true;

                    blockScript.isMoving = false;

					if(tempID >= 400 && tempID < 500){			//spawning a hogfish
						blockScript.isHogfish = true;
						// The "hog" tag is what removeBlocks and removeColor test to leave a hog
						// on the board. handleHogs later moves the tag on or clears it.
						blockScript.tag = "hog";
					}

					
					// Example: layout value 502 gives ID 2, uniqueID 12 and sprite
					// uniqueColorSprites[2]. A uniqueID above 0 later routes goal credit through
					// uniqueID instead of the chain colour.
					if(tempID >= 500){							//Palette colors
						blockScript.isUnique = true;
						blockScript.ID = tempID - 500;
						blockScript.uniqueID = tempID - 500 + 10;

						SpriteRenderer[] renderers = transform.GetComponentsInChildren<SpriteRenderer>();
						renderers[0].sprite = uniqueColorSprites[blockScript.ID];
						// Renderers 1 and 2 lose their sprites, so only the palette sprite is
						// drawn.
						renderers[1].sprite = null;
						renderers[2].sprite = null;
					}


					transform.SetParent(this.transform);
					transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
					
					
					// Ice values 50 to 60 sit inside the ordinary range, so an ice cell still gets
					// a random colour and may be a frog or octo underneath the cube.
					if (tempID >= 50 && tempID <= 60) {			//spawn iceblocks
						Transform tempIce = Instantiate (tutorial.iceCube.transform, new Vector3 (upLeftPos.x + x * xSegment / (boardWidth - 1), upLeftPos.y + y * ySegment / (boardHeigth - 1), 0), Quaternion.identity);
						
						// Passing false keeps the cube's values relative to the block's child
						// named parentObject, which must exist in every prefab used here.
						tempIce.SetParent (transform.Find ("parentObject"), false);
						tempIce.localScale = new Vector3(170, 150, 1);	
						blockScript.isIcecube = true;
						blockScript.tag = "icecube";
						blockScript.iceCubeObject = tempIce.gameObject;
						blockScript.anim = blockScript.GetComponentInChildren<Animator>();
						blockScript.animIce = blockScript.iceCubeObject.GetComponent<Animator>();
						// Freezes the fish animation. Thawing in handleIce and dynamiteHandler
						// clears Stope2 and restarts the clip.
						blockScript.anim.SetTrigger("Stope");
						blockScript.anim.SetBool ("Stope2", true);
						
					}
					
					transform.name = "Block[X:" + x + "Y:" + y + "]ID:" + random;
					board[x, y] = random;
				}
			}
		}
		
		// sortScripts(true) fills blockScripts and the sprite slots of every block, plants
		// included, before moveFinder scans for moves and the star count is reset.
		sortScripts (true);
		moveFinder.findValidRows ();
		levelManager.currentStars = 0;
		gameStarted = true;
	}

	/// <summary>
	/// Tears the board down one row at a time, starting from the highest y, with 0.1 s between
	/// rows, and then asks collectFish to stop after 3 s.
	/// </summary>
	public IEnumerator removeBoard(){
        gameStarted = false;
        StopAllCoroutines ();
		powerups.cancelPowerup ();

		for (int i = board.GetLength(1) - 1; i >= 0; i--) {
			for(int j = 0; j < board.GetLength(0); j++){
				if (blockScripts[j, i] != null) {
					Animator animator = blockScripts [j, i].GetComponentInChildren<Animator> ();
					// The exit animation depends on the kind of block. An ID of 100 or more, other
					// than starfishID, marks a bomb that has already fired, because removeBlocks
					// adds 100 to a bomb's ID.
					if (board [j, i] == plantID) {
							animator.SetTrigger ("Shrink");

					} else if (blockScripts [j, i].ID >= 100 && blockScripts [j, i].ID != starfishID) {
							blockScripts [j, i].spawnBombBubbles ();
							animator.SetTrigger ("Fade");
					} else if (blockScripts [j, i].isStarfish) {
							animator.SetTrigger("Shrink");
					} else if (blockScripts [j, i].isIcecube) {
							animator.SetTrigger("Shrink");
					}else {
							animator.SetTrigger ("Destroy");
					}

					// Blocks whose local x scale is under 110 are collapsed to zero at once
					// instead of animating at their size.
					if (blockScripts [j, i].transform.localScale.x < 110) {
						blockScripts [j, i].transform.localScale *= 0;
					}
					
					Destroy( animator.gameObject.GetComponentInParent<LineRenderer>());
					rod.fishHooked = false;

					// The block's root object is removed 6 s later so its animation can play out,
					// while the script itself is destroyed right away.
					Destroy(animator.transform.parent.gameObject, 6f);
					Destroy (blockScripts [j, i]);
				}
			}
			yield return new WaitForSeconds (0.1f);
		}
		collectFish.stopCoroutines (3f);
	}

	/// <summary>
	/// With fade true, every ordinary block (ID below 100) whose colour differs from ID gets
	/// fadeColor on its first three sprites. With fade false, ordinary blocks and those with
	/// starfishID are restored. Every cell of blockScripts must be filled, as sortScripts leaves
	/// it.
	/// </summary>
	public void alphaFade(int ID, bool fade){

		for (int i = 0; i < board.GetLength(0); i++) {
			for(int j = 0; j < board.GetLength(1); j++){
				if(ID != blockScripts[i, j].ID && blockScripts[i,j].ID < 100 && fade){
					blockSprites [i, j, 0].color = fadeColor;
					blockSprites [i, j, 1].color = fadeColor;
					blockSprites [i, j, 2].color = fadeColor;
				}

				if (!fade) {
					if(blockScripts[i, j].ID < 100 || blockScripts[i,j].ID == starfishID){
						blockSprites [i, j, 0].color = originalColor;
						blockSprites [i, j, 1].color = originalColor;
						blockSprites [i, j, 2].color = originalColor;
					}
				}
			}
		}
	}
	
	private void makeClickable(){
		clickable = true;
	}
	
	public void removeBlocks(Vector3 lastPosition, int count, int ID){
		
		// && binds tighter than ||, so outside the tutorial any chain of 3 or more passes, while
		// inside the tutorial only a chain of exactly tutorial.expectedChain does.
		if(blockScript.visitedChainCount >= 3 && !levelManager.isTutorial || (levelManager.isTutorial && blockScript.visitedChainCount == tutorial.expectedChain)){ /*checks for 3-chain-condition */
			
			int tempX;
			int tempY;	
			int points = 0;
			float spawnCount = 0.01f;
			
			clickable = false;
			// CancelInvoke drops any pending makeClickable, so the new delay wins. Example: a
			// 5-chain re-enables input after 0.5 + 0.12 * 5 = 1.1 s.
			CancelInvoke();
			Invoke("makeClickable", 0.5f + 0.12f * blockScript.visitedChainCount);
			
			// Re-indexes blockScripts from the blocks' own coordinates before the scan, so it
			// matches where blocks sit now.
			sortScripts(false);
			
			// Hogs and ice are handled before the scan because they change the tags and flags that
			// the loop below tests.
			handleHogs(ID);
			handleIce (ID);

			if (levelManager.isTutorial) {		//tells their script they have completed a step
				tutorial.stepCompleted = true;
			}
			
			for (int x = 0; x < blockScripts.GetLength(0); x++) {		//traverse blockscript vector from top to bot, left to right
				// The refill delay restarts for each column. Each spawned block adds 0.3 s, giving
				// 0.01, 0.31, 0.61 and so on.
				spawnCount = 0.01f;
				for(int y = 0; y < blockScripts.GetLength(1); y++){
					if(blockScripts[x, y].visited && !blockScripts[x, y].isBomb){			//if blocks are visited and not a bomb, fall like regulars)
						// 10 marks the cell as empty, for the refill pass further down.
						board[blockScripts[x, y].x, blockScripts[x, y].y] = 10;
						tempX = blockScripts[x, y].x;
						tempY = blockScripts[x, y].y;
						
						blockScripts[x, y].spawnBubbles();
						
						Vector3 tempTransform = blockScripts[x, y].gameObject.transform.position;

						if (blockScripts [x, y].isStarfish) {
							removeStar(x, y, tempX, tempY, tempTransform);
						} else if(!blockScripts[x, y].isStarfish && blockScripts[x, y].tag != "hog"){
							points++;

							// Palette fish credit their own uniqueID goal. Any other fish credits
							// the chain colour with the chain length, once for each removed block.
							if(blockScripts[x, y].uniqueID > 0){	//remove unique first time
								scoreGUI.checkAndUpdateGoals(blockScripts[x, y].uniqueID, 0);
							}else{									//remove the rest (FALBAC AS OF NOW)
								scoreGUI.checkAndUpdateGoals(ID, blockScript.visitedChainCount);
							}

							// Moved under boat so collectFish can animate it away. The script is
							// destroyed and its slot nulled before blocksFall shifts the column
							// into the gap.
							blockScripts[x, y].gameObject.transform.parent = boat;
							Destroy(blockScripts[x,y].GetComponent<LineRenderer>());
							Animator ani = blockScripts [x, y].GetComponentInChildren<Animator> ();
							ani.StopPlayback ();

							Destroy(blockScripts[x, y]);		//remove the block's script

							blockScripts[x, y] = null;

							blocksFall (tempX, tempY, tempTransform);		//make them fall accordingly

						}

						// Every cell marked 10 is refilled after each single removal, with delays
						// that grow by 0.3 s per spawn.
						if (!levelInfo.levelEnded) {							
							for (int i = 0; i < board.GetLength(0); i++) {
									for (int j = 0; j < board.GetLength(1); j++) {
										if (board [i, j] == 10 && !levelInfo.levelEnded) {
											spawnNewBlock (i, j, spawnCount, true, false);
											spawnCount += .3f;
										}
									}
							}
						}
						// Re-indexes after the fall and refill, so the bomb check below reads
						// whichever block now occupies this cell.
						sortScripts (false);
					}

					// A visited bomb is not removed. Its ID gains 100 to mark it as fired, its
					// sprite is swapped (colour bombs to bombSprite[ID], dynamite to
					// bombSprite[4]), and it is reset to an unvisited size of 150.
					if(blockScripts[x, y].visited && blockScripts[x, y].isBomb){	//if blocks are visited and a bomb, play their powerup
						blockScripts[x, y].spawnBubbles();

						blockScripts[x, y].ID += 100;

						Color empty = new Vector4(0,0,0,0);

						if(blockScripts[x, y].isColorBomb){
							blockSprites[x, y, 0].sprite = bombSprite[ID];						
						}

						if(blockScripts[x, y].isDynamite){
							blockSprites[x, y, 0].sprite = bombSprite[4];
						}
						
						blockSprites[x, y, 1].color = empty;                                //render them invisible
						blockSprites[x, y, 2].color = empty;

						blockScripts[x, y].visited = false;                                             //"Reset" the block
						blockScripts[x, y].transform.localScale = new Vector3(150, 150, 1);
						blockScripts[x, y].GetComponent<LineRenderer>().positionCount = 0;
						blockScripts[x,y].previousFish = null;

						
						bombCooldownTime = 1f;			//cooldown on bomb explosioins
					}
				}
			}
			
			// Colour indices map to counters as 0 white, 1 pink, 2 red and 3 yellow. Any other ID
			// updates no counter.
			switch(ID){			//determines which fish to remove & UI counter
			case 0:
				levelInfo.whiteCount+= count;
				break;
			case 1:
				levelInfo.pinkCount+= count;
				break;
			case 2:
				levelInfo.redCount+= count;
				break;
			case 3:
				levelInfo.yellowCount+= count;
				break;
			default:
				break;	
			}
			
			collectFish.startCoroutine();		//the coroutine which collect the fish then move them

			// Started on scoreGUI, so it runs on that component and is not stopped by
			// StopAllCoroutines on this one.
			scoreGUI.StartCoroutine (pointsAnimation (count, lastPosition));

			timeGUI.moves--;					//make the move counter run down

		}else{	//not 3-chain
			// On a rejected chain, every member is un-visited, returned to its myScale and
			// stripped of its line.
			for (int i = 0; i < blockScript.visitedChainCount; i++) {
				blockScript.visitedChain[i].GetComponent<blockScript>().visited = false;
				blockScript.visitedChain[i].localScale = blockScript.visitedChain[i].GetComponent<blockScript>().myScale;
				blockScript.visitedChain[i].GetComponent<LineRenderer>().positionCount = 0;
				blockScript.visitedChain[i].GetComponent<blockScript>().previousFish = null;
			}
		}
	}

	/// <summary>
	/// Currently, 0 and 1 both fill star1 and jump to 2, then 2 fills star2 and 3 fills star3. A
	/// value above 3 leaves the parent and starSlot as they were. The star then flies through
	/// moveStar, called from Update, while its cell falls and is refilled.
	/// </summary>
	private void removeStar(int x, int y, int tempX, int tempY, Vector3 tempTransform){			//Determine which star to remove

		switch (levelManager.currentStars) {
			case 0:
				blockScripts[x, y].transform.parent = star1;
				starSlot = star1;
				levelManager.currentStars = 2;
			break;
			case 1:
				blockScripts[x, y].transform.parent = star1;	
				starSlot = star1;
				levelManager.currentStars = 2;
			break;
			case 2:
				blockScripts[x, y].transform.parent = star2;
				starSlot = star2;
				levelManager.currentStars = 3;
			break;
			case 3:
				blockScripts[x, y].transform.parent = star3;
				starSlot = star3;
				levelManager.currentStars = 4;
			break;
		}
						
		blockScripts[x, y].GetComponent<LineRenderer>().positionCount = 0; 	//Remove them from rotation they have during toggle phase
		blockScripts[x, y].previousFish = null;
		
		starTemp = blockScripts [x, y].transform;			//collect, move then remove star object
		startTime = Time.time;
		star1Moving = true;
		Destroy(blockScripts[x, y]);
		
		blockScripts[x, y] = null;

		blocksFall (tempX, tempY, tempTransform);
	}

	/// <summary>
	/// Each pass moves one block down one row into the gap, with delays of 0.1, 0.2 and so on. The
	/// blockScripts column is shifted in one sweep on the first pass. Example: a removal at y = 3
	/// with no plants moves rows 2, 1 and 0 to 3, 2 and 1, nulls row 0 and marks board[x, 0] as 10
	/// for refill. A plant is never moved, and the cell below it is marked 10 instead.
	/// </summary>
	public void blocksFall(int tempX, int tempY, Vector3 tempTransform){			//Makes blocks fall after they have been removed

		if (tempY > 0 && board [tempX, tempY - 1] != plantID) {		

					blockScript tempBlockScript = blockScripts [tempX, tempY - 1];

					Vector2 upLeftPos = new Vector2 (upLeft.position.x, upLeft.position.y);
					Vector2 botRightPos = new Vector2 (botRight.position.x, botRight.position.y);
					float ySegment = botRightPos.y - upLeftPos.y;
			
					int rowsAbove = tempY; bool isDone = false;
					float listDelay = 0f;
					for (int i = 0; i < rowsAbove; i++) {		//Each iteration represents a fall down a space. Continues til it hits bottom or a plant / icecube

						if (tempY > 0 && board [tempX, tempY - 1] != plantID ) {
							listDelay += 0.1f;
							tempBlockScript.x = tempX;
							tempBlockScript.y = tempY;

							// Only the destination cell of board is written here. The vacated top
							// cell is marked 10 by the shift below.
							board [tempX, tempY] = tempBlockScript.ID;
							tempBlockScript.targetDestination = new Vector3 (tempTransform.x, tempTransform.y, tempBlockScript.transform.position.z);
							tempBlockScript.startPosition = tempBlockScript.transform.position;
							tempBlockScript.moveSpawnedBlock (listDelay);
						}
				
						if (!isDone) {
							for (int j = tempY; j > 0; j--) {
								// Reaching row 1 with no plant above means the whole column has
								// slid, so row 0 is emptied for a new spawn.
								if (j == 1 && !isDone && board[tempX, j - 1] != plantID) {
										blockScripts [tempX, j] = blockScripts [tempX, j - 1];
						                blockScripts [tempX, 0] = null;
										board [tempX, 0] = 10; 
										isDone = true;
										break;
								} else if (board[tempX, j - 1] != plantID && j > 1) {
										blockScripts [tempX, j] = blockScripts [tempX, j - 1];
								}else {
										board [tempX, j] = 10;
										blockScripts [tempX, j] = null;
										isDone = true;
										break;
								}
							}
						}

						if(tempBlockScript == blockScripts [tempX, tempY - 1] && isDone){
							break;
						}

						// Steps one row up. tempTransform moves by one cell height, so the next
						// block's target is the spot the previous block just left.
						if (tempY >= 1 && board [tempX, tempY - 1] != plantID) {
							tempY --;
							tempBlockScript = blockScripts [tempX, tempY];
							tempTransform.y -= ySegment / (boardHeigth - 1);
						}
					}		
		}			
	}

	/// <summary>
	/// Picks a colour from 0 to block.Length - 2, or takes tutorial.expectedColor when it is below
	/// 5 in the tutorial. A spawnCount above 0 starts the block at zero scale, and every caller in
	/// this class passes at least 0.01.
	/// </summary>
	public void spawnNewBlock(int x, int y, float spawnCount, bool shouldMove, bool isStarfish){	//God method to spawn new blocks after a removal-cycle
		int randomSpawn = Random.Range(0, block.Length -1);
		int randomBlockType = Random.Range(0, 100);
		int randomBlockType2 = 99;

		if (levelManager.isTutorial && tutorial.expectedColor < 5) {		//manipulate spawn during tutorial
			randomSpawn = tutorial.expectedColor;				
		}
		
		Vector2 upLeftPos = new Vector2(upLeft.position.x, upLeft.position.y);
		Vector2 botRightPos = new Vector2(botRight.position.x, botRight.position.y);
		float xSegment =  botRightPos.x - upLeftPos.x;
		float ySegment = botRightPos.y - upLeftPos.y;

		if (!levelInfo.levelEnded) {
			// With isStarfish set, a plain block is spawned with a random ID from 0 to 2 and the
			// chest flag, and board records starfishID for the cell.
			if (isStarfish) {		//always spawn random blocks until filled up
				
				Transform transform = Instantiate(block[randomSpawn].transform, new Vector3(upLeftPos.x + x * xSegment / (boardWidth - 1), upLeftPos.y + y * ySegment / (boardHeigth - 1), 0), Quaternion.identity);
				blockScript blockScript = transform.gameObject.AddComponent<blockScript>();

				blockScript.x = x;
				blockScript.y = y;
				blockScript.ID = Random.Range(0,3);
				blockScript.isChest = true;
				blockScript.visited = false;
				blockScript.blockActive = false;

				if (spawnCount > 0) {		//spawn from above
					blockScript.transform.localScale = new Vector3 (0, 0, 0);
				}

				transform.SetParent(this.transform);
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
				transform.name = "Block[X:" + x + "Y:" + y + "]ID:" + starfishID;
				board[x, y] = starfishID;

			} else {	//Spawn special blocks

				Transform transform;

				// A roll of 0 to 9 gives a frog and 11 to 30 an octo. A roll of exactly 10, or
				// above 30, falls through to the plain prefab.
				if(randomBlockType < 10){
					transform = Instantiate (frogBlock[randomSpawn].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
				}else if(randomBlockType > 10 && randomBlockType <= 30){
					transform = Instantiate (octoBlock[randomSpawn].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
				}else{
					transform = Instantiate (block[randomSpawn].transform, new Vector3(upLeftPos.x + x * xSegment /(boardWidth-1), upLeftPos.y + y * ySegment /(boardHeigth-1), 0), Quaternion.identity);
				}

				blockScript blockScript = transform.gameObject.AddComponent<blockScript>();

				blockScript.x = x;
				blockScript.y = y;
				blockScript.ID = randomSpawn;
				blockScript.visited = false;
				// New blocks start inactive.
				blockScript.blockActive = false;

				if (spawnCount > 0) {		//spawn from above
					blockScript.transform.localScale = new Vector3 (0, 0, 0);
				}

				transform.SetParent(this.transform);
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
				transform.name = "Block[X:" + x + "Y:" + y + "]ID:" + randomSpawn;
				board[x, y] = randomSpawn;

			}
		}
	}

	/// <summary>
	/// For chains under 3, every ice block of colour ID is thawed across the board. Otherwise only
	/// the ice blocks in the current chain are. A thawed block is tagged Respawn, which removeColor
	/// skips, so a block freed by a colour bomb survives that same bomb.
	/// </summary>
	public void handleIce(int ID){		//change ice ID to active and "unlock", remove icecube sprite and play animation
		blockScript tempBlockScript;

		int tempCount = blockScript.visitedChainCount;

		if (blockScript.visitedChainCount < 3) {		//if chain wasnt 3 or more. Break all that touches the color
		
			for (int x = 0; x < blockScripts.GetLength (0); x++) {
				for (int y = 0; y < blockScripts.GetLength (1); y++) {
					tempBlockScript = blockScripts [x, y];
					if (tempBlockScript != null) {
						if (tempBlockScript.ID == ID) {
								// A Respawn tag left from an earlier thaw is cleared, so that
								// block can be taken by a later bomb.
								if (tempBlockScript.tag == "Respawn" && !tempBlockScript.isIcecube) {		//Prevents hidden ice glitch				
									tempBlockScript.tag = "Untagged";
								}
						if (tempBlockScript.isIcecube) {
						
								tempBlockScript.isIcecube = false;
								tempBlockScript.blockActive = true;
								tempBlockScript.visited = false;
								tempBlockScript.previousFish = null;
							
								tempBlockScript.animIce.SetTrigger ("Shatter");
								scoreGUI.checkAndUpdateGoals (8, 0);		//Goal-counter for icecubes
								tempBlockScript.animIce.gameObject.GetComponent<AudioSource> ().Play ();		//sound FX
							
								tempBlockScript.anim.SetBool ("Stope2", false);
								// Restarts the fish clip at a random point so that thawed fish do
								// not animate in step.
								tempBlockScript.anim.Play ("newEmeraldFish", -1, Random.value);
								tempBlockScript.GetComponent<LineRenderer> ().positionCount = 0; 
								tempBlockScript.tag = "Respawn";
							}
						}
					}
				}
			}
		} else {		//chain longer or equal than 3. Break all in chain
			for (int i = 0; i < tempCount; i++) {
				tempBlockScript = blockScript.visitedChain [i].GetComponent<blockScript> ();

				if (tempBlockScript.tag == "Respawn" && !tempBlockScript.isIcecube) {					
					tempBlockScript.tag = "Untagged";
				}


				if (tempBlockScript.isIcecube ) {
					
					tempBlockScript.isIcecube = false;
					tempBlockScript.blockActive = true;
					tempBlockScript.visited = false;
					tempBlockScript.previousFish = null;

					tempBlockScript.animIce.SetTrigger ("Shatter");
					tempBlockScript.animIce.gameObject.GetComponent<AudioSource> ().Play ();
					scoreGUI.checkAndUpdateGoals (8, 0);
					
					tempBlockScript.anim.SetBool ("Stope2", false);
					tempBlockScript.anim.Play ("newEmeraldFish", -1, Random.value);
					tempBlockScript.GetComponent<LineRenderer> ().positionCount = 0; 
					tempBlockScript.tag = "Respawn";
				}
			}
		}
		
	}

	/// <summary>
	/// For chains under 3, every hog of colour ID plays its Bomb animation and stops being a hog,
	/// but keeps the "hog" tag. Blocks still tagged hog from an earlier pass lose the tag, so a
	/// broken hog stays on the board for exactly one more removal. For longer chains, only leftover
	/// tags on chain members are cleared.
	/// </summary>
	public void handleHogs(int ID){			//regarding hogfish, destroy all of the same sort and spawn new ones in their place.
		
		if (blockScript.visitedChainCount < 3) {		//if chain wasnt 3 or more. Break all

			for (int x = 0; x < blockScripts.GetLength(0); x++) {
				for (int y = 0; y < blockScripts.GetLength(1); y++) {
					if (blockScripts [x, y] != null) {
						if (blockScripts [x, y].isHogfish && blockScripts [x, y].ID == ID) {
							blockScripts [x, y].GetComponentInChildren<Animator>().SetTrigger("Bomb");
							blockScripts [x, y].isHogfish = false;
							blockScripts [x, y].blockActive = true;
							blockScripts [x, y].visited = false;
							blockScripts [x, y].previousFish = null;
							blockScripts[x, y].gameObject.tag = "hog";
						}else if(!blockScripts[x, y].isHogfish && blockScripts[x, y].gameObject.tag == "hog"){
							blockScripts[x, y].gameObject.tag = "Untagged";
						}
					}
				}
			}
		}else {		//chain longer or equal than 3. Break all in chain
			for (int i = 0; i < blockScript.visitedChainCount; i++) {
				if(blockScript.visitedChain[i].gameObject.tag == "hog"){
					if (!blockScript.visitedChain [i].GetComponent<blockScript> ().isHogfish) {		// if its no longer hog, remove crownproperty
						blockScript.visitedChain [i].gameObject.tag = "Untagged";
						continue;
					}
				}
			}
		}
	}


	/// <summary>
	/// Removes every block of colour ID except starfish and blocks tagged Respawn, shakes the
	/// camera and locks input for 2 s. Removed fish are queued into one of collectFish's two
	/// position buffers for the collection animation.
	/// </summary>
	public void removeColor(Vector3 lastPosition, int ID){
		
		cameraScript camEffect = Camera.main.GetComponent<cameraScript>();
		camEffect.shakeCamera();
		
		int tempX;
		int tempY;	
		int count = 0;
		int fishCount = 0;
		float spawnCount = 0.01f;
		int collectCounter = 0;
		
		clickable = false;
		CancelInvoke();
		Invoke("makeClickable", 2f);

		// Re-indexes blockScripts before the scan, so the IDs read below match current positions.
		sortScripts (false);						//blockscripts before remove

		handleHogs(ID);
		handleIce (ID);
		
		for (int x = 0; x < blockScripts.GetLength(0); x++) {								//traverse blockscript vector from top to bot, left to right
			spawnCount = 0.01f;
			for(int y = 0; y < blockScripts.GetLength(1); y++){
				if(blockScripts[x, y] != null && blockScripts[x, y].ID == ID && !blockScripts[x, y].isStarfish && blockScripts[x,y].tag != "Respawn"){			//used by colorbomb
					board[blockScripts[x, y].x, blockScripts[x, y].y] = 10;
					tempX = blockScripts[x, y].x;
					tempY = blockScripts[x, y].y;
					
					blockScripts[x, y].spawnBubbles();
					
					Vector3 tempTransform = blockScripts[x, y].gameObject.transform.position;
					Animator ani = blockScripts [x, y].GetComponentInChildren<Animator> ();

					if(blockScripts[x, y].isBomb){		//destroy single bomb
										blockScripts[x, y].gameObject.transform.parent = null;
										Destroy(blockScripts[x,y].GetComponent<LineRenderer>());
										// A bomb of the matched colour is destroyed along with its
										// whole object instead of being sent to the boat.
										Destroy(blockScripts[x, y].gameObject);
					} else if(!blockScripts[x, y].isBomb && !blockScripts[x,y].isStarfish){
						if(blockScripts[x, y].tag != "hog"){		//keep hogs
							fishCount++;
							
							if(blockScripts[x, y].uniqueID > 0){		//add goal scores for unique colors
								scoreGUI.checkAndUpdateGoals(blockScripts[x, y].uniqueID, 0);
							}else{										//add goal scores
								scoreGUI.checkAndUpdateGoals(ID, 0);
							}

							blockScripts [x, y].gameObject.transform.parent = boat;
							Destroy(blockScripts[x,y].GetComponent<LineRenderer>());
							ani.StopPlayback ();

							//Prepare for animation
							
								if (!collectFish.firstIsRunning) {		
									collectFish.fishPositions1 [collectCounter] = blockScripts [x,y].transform;
								} else {
									collectFish.fishPositions2 [collectCounter] = blockScripts [x,y].transform;
								}
								collectCounter++;							
							
							
							
						}else{										//target hog and convert it to the ID of dynamite
							// board was set to 10 above, and is restored here, so a surviving
							// hog's cell is not refilled.
							board[x, y] = ID;
						}
					}
										
											
					// Hogs keep their script and cell. Every other match is destroyed, nulled and
					// filled from above.
					if(blockScripts[x, y].gameObject.tag != "hog"){					//remove, fall and possible add or respawn						
						Destroy(blockScripts[x, y]);
						blockScripts[x, y] = null;
						blocksFall(tempX, tempY, tempTransform);		
					}

					if (!levelInfo.levelEnded) {
					
						for (int i = 0; i < board.GetLength(0); i++) {		//if new board for some reason is not filled from above fall
								for (int j = 0; j < board.GetLength(1); j++) {
									if (board [i, j] == 10 && !levelInfo.levelEnded) {
										if(starfishQueue){
											continue;
										}
											spawnNewBlock (i, j, spawnCount, true, false);	
											spawnCount += .3f;								//delay stack after eachother
									}
								}
						}
					}
					sortScripts (false);

					// count covers every match, bombs and hogs included, and drives the points
					// popup, while fishCount counts only collected fish for the colour counters.
					count++;				
				}
			}
		}
	
		switch(ID){		//update the UI count
		case 0:
			levelInfo.whiteCount+= fishCount;
			break;
		case 1:
			levelInfo.pinkCount+= fishCount;
			break;
		case 2:
			levelInfo.redCount+= fishCount;
			break;
		case 3:
			levelInfo.yellowCount+= fishCount;
			break;
		default:
			break;	
		}

		collectFish.visitedChainCount = collectCounter;
		collectFish.startCoroutine ();

		if (levelManager.isTutorial) {			//tell their script they used a bomb
			tutorial.usedBomb = true;
		}
		scoreGUI.StartCoroutine (pointsAnimation (count, lastPosition));
	}

	/// <summary>
	/// Prepares the eight neighbours of (x, y), re-indexes, and then runs removeColor. Neighbours
	/// converted to ID 500 by dynamiteHandler are removed only when ID is 500.
	/// </summary>
	public void useDynamite(Vector3 lastPosition, int ID, int x, int y){

		dynamiteHandler (x - 1, y - 1);
		dynamiteHandler (x, y - 1);
		dynamiteHandler (x + 1, y - 1);


		dynamiteHandler (x - 1, y);
		dynamiteHandler (x + 1, y);


		dynamiteHandler (x - 1, y + 1);
		dynamiteHandler (x, y + 1);
		dynamiteHandler (x + 1, y + 1);

		sortScripts (false);
		removeColor (lastPosition, ID);
	}

	/// <summary>
	/// Prepares one neighbour cell for dynamite, within the board's bounds. Bombs and plants
	/// (200) are left alone, ice is only thawed, hogs are only unhogged, and starfish are skipped.
	/// </summary>
	private void dynamiteHandler(int x, int y){
		if (x >= 0 && x < boardWidth && y >= 0 && y < boardHeigth) {
						if (!blockScripts [x, y].isBomb && blockScripts [x, y].ID != plantID) {
								// A thawed neighbour is tagged Respawn, which removeColor skips,
								// so it stays on the board.
								if (blockScripts [x, y].isIcecube) {							//Preventing destroying ice, prevents problems down the road. (Cant get blockscript tempscript)
										blockScript tempBlockScript = blockScripts [x, y];
										tempBlockScript.isIcecube = false;
										tempBlockScript.blockActive = true;
										tempBlockScript.visited = false;
										tempBlockScript.previousFish = null;

										tempBlockScript.animIce.SetTrigger ("Shatter");
										scoreGUI.checkAndUpdateGoals (8, 0);
										tempBlockScript.animIce.gameObject.GetComponent<AudioSource> ().Play ();

										tempBlockScript.anim.SetBool ("Stope2", false);
										tempBlockScript.anim.Play ("newEmeraldFish", -1, Random.value);
										tempBlockScript.GetComponent<LineRenderer> ().positionCount = 0; 
										tempBlockScript.tag = "Respawn";
								} else if (blockScripts [x, y].isHogfish) {
										blockScripts [x, y].GetComponentInChildren<Animator> ().SetTrigger ("Bomb");
										blockScripts [x, y].isHogfish = false;
										blockScripts [x, y].blockActive = true;
										blockScripts [x, y].visited = false;
										blockScripts [x, y].previousFish = null;
										blockScripts [x, y].gameObject.tag = "hog";
								} else {
										if (blockScripts [x, y].isStarfish) {
												return;
										}
										// Goal credit is given before the ID changes, since the
										// block no longer carries its colour once it becomes 500.
										if (blockScripts [x, y].uniqueID > 0) {		//be able to target unique colors too
												scoreGUI.checkAndUpdateGoals (blockScripts [x, y].uniqueID, 0);
										} else {
												scoreGUI.checkAndUpdateGoals (blockScripts [x, y].ID, 0);
										}
										blockScripts [x, y].ID = 500;
								}
								
						}
				}
	}

	/// <summary>
	/// Runs every frame: it holds the bomb cooldown, advances a flying star, and on mouse release
	/// either resets or removes the selected chain.
	/// </summary>
	void Update () {
		if (bombCooldownTime > 0) {
			blockScript.bombCooldown = true;
			bombCooldownTime -= Time.deltaTime;
		} else {
			blockScript.bombCooldown = false;
		}

		if(star1Moving){
			moveStar(starTemp);
		}
		
		if(Input.GetMouseButtonUp(0)){				//remove chain if switch (tutorial) may be redundat?

				// A release above the rod's gridTop cancels the chain. A release anywhere else
				// submits it.
				if (Camera.main.ScreenToWorldPoint (Input.mousePosition).y > rod.gridTop.y && blockScript.select) {
					blockScript.select.GetComponent<blockScript> ().resetLine (false);
				} else if (blockScript.select) {
					blockScript.select.GetComponent<blockScript> ().removeChain ();
				}	
		}
	}

	private void moveStar(Transform starTemp){			//move star to respective slot
		
		// The fraction reaches 1 after 3 s, e.g. 0.5 at 1.5 s. Each frame moves from the current
		// position by that fraction of the remaining distance, and both Lerp and Slerp clamp it to
		// 1.
		float fracJourney = (Time.time - startTime) / 3;
		starTemp.localScale = Vector3.Lerp (starTemp.localScale, starTemp.localScale / 1.2f, fracJourney);
		starTemp.position = Vector3.Slerp(starTemp.position, starSlot.position, fracJourney); 
		
		// Once the fraction reaches 1, Slerp lands exactly on the slot, so the equality holds and
		// the flight ends at a fixed scale of 50.
		if (starTemp.position == starSlot.position) {
			star1Moving = false;
			starTemp.localScale = new Vector3(50,50,1);
			
		}
		
	}
	
	public void fadeInOut(){
	}
	
	/// <summary>
	/// Resets every block to the base scale when returnDefault is set, then grows the 3x3 area
	/// around (x, y) if enlarge is set. Example: scaleFactor 1 gives a base of 150.
	/// </summary>
	public void enlargeNearbyBlocks3(bool enlarge, int x, int y, bool returnDefault){
		
		Vector3 scale = new Vector3(150, 150, 1) * scaleFactor;	//base scale for blocks are 150, all blocks need to be enlarged from this number
		
		if(returnDefault){
			for (int i = 0; i < board.GetLength (0); i++) {
				for(int j = 0; j < board.GetLength(1); j++){
					blockScripts[i, j].transform.DOScale(scale, 0.5f);
				}
			}
		}
		
		if(enlarge){
			sizeUp(x, y, scale);
		}
	}
	
	/// <summary>
	/// True only for cells inside the board that are not plants.
	/// </summary>
	private bool canBeEnlarged(int x, int y){				//can it be enlarged or does it cross outside the grid (error handling)
		if (x >= 0 && x < boardWidth && y >= 0 && y < boardHeigth) {
						if (blockScripts [x, y].ID != plantID) {
								return true;
						}
						return false;
				}
		return false;
	}
	
	/// <summary>
	/// With scaleFactor 1, the centre grows to 225, the four edge neighbours to 187.5 and the
	/// diagonals to 165, over 0.5 s. The centre itself is not bounds-checked, so (x, y) must lie on
	/// the board.
	/// </summary>
	private void sizeUp(int x, int y, Vector3 scale){		//the method which enlarges Mooryen FX
		blockScripts[x, y].transform.DOScale(scale * bigScale, 0.5f);	//center piece
		
		if(canBeEnlarged(x + 1, y)){
			blockScripts[x + 1, y].transform.DOScale(scale * mediumScale, 0.5f);	//cross arms
		}
		
		if(canBeEnlarged(x - 1, y)){
			blockScripts[x - 1, y].transform.DOScale(scale * mediumScale, 0.5f);
		}
		
		if(canBeEnlarged(x, y + 1)){
			blockScripts[x, y + 1].transform.DOScale(scale *mediumScale, 0.5f);
		}
		
		if(canBeEnlarged(x, y - 1)){
			blockScripts[x, y - 1].transform.DOScale(scale * mediumScale, 0.5f);
		}
		
		if(canBeEnlarged(x + 1, y + 1)){
			blockScripts[x + 1, y + 1].transform.DOScale(scale * smallScale, 0.5f);	//corners
		}
		
		if(canBeEnlarged(x - 1, y + 1)){
			blockScripts[x - 1, y + 1].transform.DOScale(scale * smallScale, 0.5f);
		}
		
		if(canBeEnlarged(x + 1, y- 1)){
			blockScripts[x + 1, y - 1].transform.DOScale(scale * smallScale, 0.5f);
		}
		
		if(canBeEnlarged(x - 1, y - 1)){
			blockScripts[x - 1, y - 1].transform.DOScale(scale * smallScale, 0.5f);
		}
	}
	/// <summary>
	/// Tweens the same 3x3 area back to scale.
	/// </summary>
	private void sizeDown(int x, int y, Vector3 scale){		//method which scales back to normal
		blockScripts[x, y].transform.DOScale(scale, 0.5f);
		
		if(canBeEnlarged(x + 1, y)){
			blockScripts[x + 1, y].transform.DOScale(scale, 0.5f);	//cross arms
		}
		
		if(canBeEnlarged(x - 1, y)){
			blockScripts[x - 1, y].transform.DOScale(scale, 0.5f);
		}
		
		if(canBeEnlarged(x, y + 1)){
			blockScripts[x, y + 1].transform.DOScale(scale, 0.5f);
		}
		
		if(canBeEnlarged(x, y - 1)){
			blockScripts[x, y - 1].transform.DOScale(scale, 0.5f);
		}
		
		if(canBeEnlarged(x + 1, y + 1)){
			blockScripts[x + 1, y + 1].transform.DOScale(scale, 0.5f);	//corners
		}
		
		if(canBeEnlarged(x - 1, y + 1)){
			blockScripts[x - 1, y + 1].transform.DOScale(scale, 0.5f);
		}
		
		if(canBeEnlarged(x + 1, y- 1)){
			blockScripts[x + 1, y - 1].transform.DOScale(scale, 0.5f);
		}
		
		if(canBeEnlarged(x - 1, y - 1)){
			blockScripts[x - 1, y - 1].transform.DOScale(scale, 0.5f);
		}
	}
	
	/// <summary>
	/// Places each blockScript at its own x and y, then walks the renderer list backwards four at a
	/// time. This relies on both lists following the same hierarchy order, with each block's four
	/// renderers adjacent. Example: three blocks give twelve renderers, and the last block gets
	/// indices 8 to 11. After the first call, plants consume their four renderers without being
	/// written. Cells with no current block keep their old entry.
	/// </summary>
	public void sortScripts(bool firstTime){		//fetch all blockscripts and sort, important cause they move around then not toggled properly. Start function uses TRUE as default
		
		blockScriptsList = GetComponentsInChildren<blockScript> ();					//gathers all blockscripts currently in the grid	
		blockSpritesList = GetComponentsInChildren<SpriteRenderer> ();
		
		int tempX; int tempY;
		int blockCounter = blockSpritesList.GetLength (0) - 1;
		for (int k = blockScriptsList.GetLength (0) - 1; k >= 0; k--) {
			tempX = blockScriptsList [k].x;
			tempY = blockScriptsList [k].y;
						
			blockScripts [tempX, tempY] = blockScriptsList [k];			//adds each blockscript to their correct grid based upon grid X and Y order
			
			if (!firstTime && blockScriptsList [k].ID == plantID) {
				blockCounter -= 4;
			} else {
				blockSprites [tempX, tempY, 0] = blockSpritesList [blockCounter - 3];
				blockSprites [tempX, tempY, 1] = blockSpritesList [blockCounter - 2];
				blockSprites [tempX, tempY, 2] = blockSpritesList [blockCounter - 1];
				blockSprites [tempX, tempY, 3] = blockSpritesList [blockCounter]; 	//"extra-sprite"
				blockCounter -= 4;					//4 here too
			}
		}
	}
	
	/// <summary>
	/// Lets other scripts stop the coroutines running on this component, such as removeBoard.
	/// </summary>
	public void externalStop(){
		StopAllCoroutines();
	}

	/// <summary>
	/// Each fish is worth 10. A chain of 5 or more adds a combo of 10c + 10c(c - 3), then adds 100
	/// minus its remainder mod 100. Example: c = 5 gives 150, rounded to 200, for a total of 250
	/// added after about 1.5 s. A value already on a hundred still gains 100, as with c = 10: 800
	/// becomes 900.
	/// </summary>
	public IEnumerator pointsAnimation(int count, Vector3 lastPosition){			//handles points and combo animations. Also updates score
		int pointsToAdd = 0; int comboPoints = 0;
		Transform pointsTextObject = null;
		Transform tempCombo = null;

		pointsToAdd = count * 10;
		pointsText.text = pointsToAdd.ToString ();
		
		Transform points = Instantiate (pointsPopup, lastPosition, Quaternion.identity);
		
		points.parent = transform;
		points.localPosition = new Vector3 (lastPosition.x, lastPosition.y, 0);
		points.localScale = new Vector3 (1, 1, 1);
		Destroy (points.gameObject, 1.45f);
		
	// Waits a frame, so the popup's new parent and position are applied before the tween reads
	// them.
	yield return new WaitForEndOfFrame();
		
		points.DOMove (scoreGUI.transform.GetChild (0).position, 1f).SetEase(Ease.InOutQuad);		//basic points annimation
		
		if (count >= 5) {		//combo
						tempCombo = Instantiate (combo, Vector3.zero, Quaternion.identity);
						
						tempCombo.SetParent (transform);
						tempCombo.localPosition = new Vector3 (Vector3.zero.x, Vector3.zero.y, 0);
						tempCombo.localScale = new Vector3 (1, 1, 1);

						comboPoints = count * 10 + count * 10 * (count - 3);
						comboPoints +=  100 - comboPoints % 100;
						
						tempCombo.GetChild (0).GetComponent<Text> ().text = "x" + count.ToString ();
						tempCombo.GetChild (1).GetComponent<Text> ().text = "+" + comboPoints.ToString ();
						
						Destroy (tempCombo.gameObject, 1.5f);
		}
		
		yield return new WaitForSeconds (0.5f);

		// The combo's "+" text is detached so it can fly to the score on its own, while the rest
		// of the combo object is destroyed on its own timer.
		if (tempCombo != null) {
			pointsTextObject = tempCombo.GetChild(1);
			pointsTextObject.SetParent(this.transform);
			pointsTextObject.GetComponent<Text>().color = Color.white;
			
			pointsTextObject.DOMove (scoreGUI.transform.GetChild (0).position, 1f).SetEase(Ease.InOutQuad);
			Destroy(pointsTextObject.gameObject, 1f);

			yield return new WaitForSeconds(1f);
			scoreGUI.addPoints (comboPoints + pointsToAdd, 0);
		} else {
			yield return new WaitForSeconds(1f);
			scoreGUI.addPoints (comboPoints + pointsToAdd, 0);
		}

	}
}
