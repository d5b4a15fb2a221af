/*
 * Runs one fish tile of the grid: it grows in after spawning, chains by pointer with adjacent fish
 * of the same ID, draws a line to the fish it was linked from, and removes the chain on release.
 * The chain lives in static fields shared by every instance. A press on a free fish in OnMouseOver
 * seeds it, hovering while the button is held appends to it or trims it, and removeChain or
 * resetLine consume and clear it. canRemove is a static latch that Update sets true and
 * removeChain sets false, so a repeated removeChain before the next Update does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class blockScript : MonoBehaviour {
	public static bool canRemove = true;
	public int ID;
	public int uniqueID = -1;
	public int x;
	public int y;
	/// <summary>
	/// The fish can start or join a chain, or fire as a bomb, only while this is true; it is false
	/// while spawning moves it and after a bomb fires.
	/// </summary>
	public bool blockActive = true;
	public bool isUnique;
	/// <summary>
	/// Set when the fish joins the current chain; it blocks a second join and lets the backtracking
	/// branch find the fish.
	/// </summary>
	public bool visited;
	public Vector3 targetDestination;
	public grid gridScript;
	public bool isMoving;
	public bool canBeHooked = true;
	public float startTime;
	public Vector3 startPosition;
	/// <summary>
	/// 1-based place in the chain at the moment of joining, e.g. the third fish added gets 3.
	/// </summary>
	public int thisVertex;
    public Vector3 childPosDelta;
	public LineRenderer Line;
    /// <summary>
    /// The fish this one was linked from; Update draws the line toward it, and trimming or removal
    /// sets it back to null.
    /// </summary>
    public blockScript previousFish;
    public blockScript thisFish;
    public AudioSource bubbleSound;
    /// <summary>
    /// Full size for _scaleSpawnedBlock, set in Start to (150, 150, 1) times the grid's
    /// scaleFactor, e.g. 0.5 gives (75, 75, 0.5).
    /// </summary>
    public Vector3 myScale;
	public Animator anim;
    public Animator animIce;
    public bool isBomb;
    public bool isDynamite;
    public bool isColorBomb;
    /// <summary>
    /// Head of the chain being drawn; null means no chain, and only then can a press start a new
    /// one.
    /// </summary>
    public static Transform select;
    public static Transform previousBlock;
    /// <summary>
    /// ID of the fish that started the chain; a fish may join only if its ID is equal.
    /// </summary>
    public static int previousID;
    public SpriteRenderer mySpriteRenderer;
    private bool drawLines = true;
    public static bool anyBlockMoving;
    /// <summary>
    /// Chain in join order, with the head at visitedChainCount - 1; slots at or past the count hold
    /// stale entries.
    /// </summary>
    public static Transform[] visitedChain;
    public static int visitedChainCount;
    /// <summary>
    /// Most recently added fish, which becomes previousFish of the next fish to join.
    /// </summary>
    public static blockScript tempFish;
    public static int lineVertexCount;
    public static bool bombCooldown;
    public int bushLocation;
    public bool checkedForMove;
    public float myAlpha = 1f;
    public bool isStarfish;
    public bool isHogfish;
    public bool isIcecube;
    public bool isChest;
    public int chestRarity;
    public GameObject iceCubeObject;
    public IEnumerator corInstance;
    public SpriteRenderer glowChild;
    public pauseButton pauseButton;
	// Use this for initialization
	void Start () {
        // Looked up for OnMouseOver, which ignores input while this button reports clicked.
        if (GameObject.Find("PauseButton") != null)
        {
            pauseButton = GameObject.Find("PauseButton").GetComponent<pauseButton>();
        }
        mySpriteRenderer = GetComponent<SpriteRenderer>();
		gridScript = GetComponentInParent<grid>();
		myScale = new Vector3(150, 150, 1)*gridScript.scaleFactor;
        // Made once and shared, so a fish spawning while a chain is drawn leaves the chain alone.
        if (visitedChain == null) visitedChain = new Transform[40];
		startTime = Time.time;
        childPosDelta = transform.position + Vector3.forward;
		Line = GetComponent<LineRenderer>();
        thisFish = GetComponent<blockScript>();
        bubbleSound = GameObject.Find("SFX").GetComponent<AudioSource>();
        // Starts invisible; _scaleSpawnedBlock grows it to myScale after 0.5 s.
        transform.localScale = new Vector3(0, 0, 0);
		anim = GetComponentInChildren<Animator> ();
		// Random normalized start time between 0 and 2, so fish sharing the animation do not move
		// in step.
		anim.Play ("newEmeraldFish", -1, Random.value * 2);

        // Glow that highlightChain tints and removeChain scales to zero.
        glowChild = transform.Find("parentObject/emerfish_glow").GetComponent<SpriteRenderer>();
        StartCoroutine(_scaleSpawnedBlock(0.5f));
    }
	// Update is called once per frame
	void Update () {
        // Re-arms the removal latch for this frame.
        canRemove = true;
        //needed to fix strange BUG to where fish guided lines from same block but different lengths, but one is always correct
        //ONLY way I know to fix it is to wait a couple frames, 1, 2, or 3 frames doesn't matter, but 1 DOESN'T.
        if (drawLines)
        {
            // Drawn only for a fish with a predecessor while a chain exists, between the first
            // children of both, pushed one unit along z.
            if (visitedChainCount > 0 && previousFish != null && !gridScript.levelInfo.levelEnded)
            { 
                Line.positionCount = 2;
		        Line.SetPosition(0, transform.GetChild(0).position + Vector3.forward);
                Line.SetPosition(1, previousFish.transform.GetChild(0).position + Vector3.forward);
                // After a redraw the flag goes false and the next frame only flips it back, so
                // positions refresh every second frame; with no chain it stays true.
                drawLines = !drawLines;
            }
        }
        else
        {
            drawLines = !drawLines;
        }

        //for mobile, remove the chain when the touch ends
        if (Input.touchCount == 1)
        {
            // Only the head fish reacts, so one touch end removes the chain once instead of once
            // per fish.
            if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                if (select == transform)
                {
                    removeChain();
                }
            }
        }
    }

    /// <summary>
    /// Runs every frame the pointer is over this fish; with the button held it grows or trims the
    /// chain, on a press it starts one or hands the fish to a powerup, and colour bomb and dynamite
    /// fish fire on a press.
    /// </summary>
    void OnMouseOver()
    {
        if (!grid.clickable)
        {
            return;
        }
        if (pauseButton.clicked || powerupScript.opened)
        {
            return;
        }

        //used to wait for seaweed animation
        bool rustled = false;
        // Cleared when the plant is found on this fish's own row, which suppresses the hint
        // animation below.
        bool shouldHog = true;
        //now that mouse can only be over one block at a time in 2d.. no need for system of rays and stuff
        if (select && Input.GetMouseButton(0) && blockActive && !isBomb)
        {
            // Join rule: not the head, not yet in the chain, same ID as the first fish, and within
            // one cell of the head, diagonals included.
            if (select != transform && !visited && previousID == ID && blockIsNear())
            {
                // Reaching a hogfish ends the whole chain with the spike animation instead of
                // joining it.
                if (isHogfish)
                {
                    if (gridScript.levelManager.isTutorial)
                    {
                        gridScript.tutorial.touchedHog = true;
                    }
                    resetLine(true);
                    return;
                }
                select = transform;
                previousBlock = select;
                visited = true;
                //since they are 1 less than index number, current visit is index+1
                thisVertex = visitedChainCount + 1;
                visitedChain[visitedChainCount] = transform;
                visitedChainCount++;
                previousFish = tempFish;
                tempFish = thisFish;
                Line.positionCount = 2;
                Line.SetPosition(0, transform.position + Vector3.forward);
                // Pitch rises 0.1 per link: with three fish in the chain it is 1 + 4 / 10 = 1.4.
                bubbleSound.pitch = (1 + (visitedChainCount+1) / 10f);
                bubbleSound.Play();
                Line.SetPosition(1, previousFish.transform.position + Vector3.forward);
            
                gridScript.enlargeNearbyBlocks3(true, x, y, true);
            }
            //if moving backwards, remove
            else if (select != transform && visited)
            {
                // Only the two newest entries are checked and the head is excluded above, so only
                // the fish just behind the head trims it: with 5 fish, index 3 matches, index 4 is
                // dropped and the count becomes 4.
                for (int i = visitedChainCount-2; i < visitedChainCount; i++) 
                {
                    if (visitedChain[i] == transform)
                    {
                        select = transform;
                        previousBlock = select;
                        tempFish = thisFish;
                        
                        for (int j = i + 1; j < visitedChainCount; j++) {
                            visitedChain[j].GetComponent<blockScript>().visited = false;
                            gridScript.enlargeNearbyBlocks3(true, x, y, true);
                            visitedChain[j].GetComponent<LineRenderer>().positionCount = 0;
                            visitedChain[j].GetComponent<blockScript>().previousFish = null;
                        }
                        visitedChainCount = i+1;
                        bubbleSound.pitch = (1 + (visitedChainCount+1) / 10f);
                        bubbleSound.Play();
                        break;
                    }
                }
            }
        }
        else if (!select && Input.GetMouseButtonDown(0) && blockActive && !isBomb)
        {
            // With a powerup selected, the press goes to the powerup instead of starting a chain.
            if (!gridScript.powerups.powerupSelected)
            {
                //if there is seaweed above self, this for loop is a nice shortcut for efficiency
                //comparing X/col and end altitude/max row is easier, so i do that instead of giving them locations
                //off the grid constantly lol
                for (int i = y; i >= 0; i--)
                {
                    // The scan runs from this row toward row 0 and stops at the first plant. A
                    // hogfish always takes the else branch on its own row, so it is never hooked.
                    // If no plant is met, the last pass leaves canBeHooked true.
                    if (gridScript.blockScripts[x, i].ID != gridScript.plantID && !isHogfish)
                    {
                        canBeHooked = true;
                    }
                    else
                    {
                        canBeHooked = false;
                        bushLocation = i;
                        if (i == y)
                        {
                            shouldHog = false;
                        }
                        if (!isHogfish)
                        {
                            // Every plant from the found row up to row 0 rustles, not only the
                            // first.
                            for (int j = i; j >= 0; j--)
                            {
                                if (gridScript.blockScripts[x, j].ID == gridScript.plantID)
                                {
                                    gridScript.blockScripts[x, j].obstacleAnimation(j);
                                    rustled = true;
                                }
                            }
                            if (rustled)
                            {
                                GameObject.Find("Rustle").GetComponent<AudioSource>().Play();
                            }
                        }
                        break;
                    }
                    gridScript.tutorial.touchedSeaweed = true;
                }
                //if no seaweed detected above
                if (canBeHooked)
                {
                    previousBlock = transform;
                    select = transform;
                    visited = true;
                    // Restarts the chain with this fish alone as entry 0 and vertex 1.
                    visitedChainCount = 0;
                    visitedChain[visitedChainCount] = transform;
                    visitedChainCount++;
                    thisVertex = 1;
                    previousID = ID;
                    Line.positionCount = 0;
                    tempFish = thisFish;
                    bubbleSound.Play();
            
                    spawnBubbles();
                    // The same two grid calls are made with false when the chain is removed or
                    // reset.
                    gridScript.alphaFade(previousID, true);
                    gridScript.enlargeNearbyBlocks3(true, x, y, false);
                    //trigger rod positions and events for animation!
                    rodLine rodLine = GameObject.Find("rodEnd").GetComponent<rodLine>();
                    rodLine.fishPosition = transform.position + Vector3.forward;
                    rodLine.castTime = Time.time;
                    rodLine.fishHooked = true;
                }
                if (!canBeHooked)
                {
                    //if it's not a hog then it's grass, play cast with no fish effect
                    if (!isHogfish)
                    {
                        rodLine rod = GameObject.Find("rodEnd").GetComponent<rodLine>();
                        rod.fishPosition = transform.position + Vector3.forward;
                        rod.castTime = Time.time;
                        rod.fishHooked = false;
                        // The hint plays at most once per 1.5 s after moveFinder.flashingCooldown,
                        // and not when the plant is on this fish's own row.
                        if (Time.time - gridScript.moveFinder.flashingCooldown > 1.5f && shouldHog)
                        {
                            gridScript.moveFinder.StartCoroutine(gridScript.moveFinder.highlightAnimation());
                        }
                    }
                    
                    else
                    {
                        resetLine(true);
                    }
                }
            }
            else
            {
                // The chain becomes just this fish, so code that reads the static chain sees one
                // entry.
                visitedChainCount = 1;
                visitedChain[0] = transform;
                gridScript.powerups.rodPowerup(x, y, ID);
            }
        }
        //color bomb
        if (isColorBomb && Input.GetMouseButtonDown(0) && !gridScript.levelInfo.levelEnded && !bombCooldown && blockActive && !gridScript.powerups.powerupSelected)
        {
            // blockActive false stops a second firing, and the ID is lowered by 100 before
            // removeColor receives it.
            ID = ID - 100;
            blockActive = false;
            spawnBombBubbles();
            gridScript.bombCooldownTime = 1.0f;
            gridScript.removeColor(transform.localPosition, ID);
        }
        if (isDynamite && Input.GetMouseButtonDown(0) && !gridScript.levelInfo.levelEnded && !bombCooldown && blockActive && !gridScript.powerups.powerupSelected)
        {
            // Dynamite replaces the ID with 500 and passes that same value to useDynamite along
            // with its cell.
            ID = 500;
            blockActive = false;
            spawnBombBubbles();
            gridScript.bombCooldownTime = 1.0f;
            gridScript.useDynamite(transform.localPosition, 500, x, y);
        }
    }
    //for mobile
    void OnMouseUp()
    {
        // canRemove stops a second removal in the same frame after a touch end already removed the
        // chain. A release above the grid top is left to grid.Update, which cancels the line.
        if (canRemove && Camera.main.ScreenToWorldPoint(Input.mousePosition).y <= gridScript.rod.gridTop.y)
        {
            removeChain();
        }
    }
    public void removeChain()
	{
		// Consumes the chain: it may turn the head into a bomb, hides every glow, undoes the grid
		// effects, passes the head's local position, the length and this fish's ID to
		// removeBlocks, and clears the static state.
		if (canRemove && select && !gridScript.levelInfo.levelEnded)
		{
            //special event to where if it's big chain it's a bomb
            blockScript lastSegment = visitedChain[visitedChainCount -1].gameObject.GetComponent<blockScript>();
            // The head becomes a bomb when the chain has at least 7 fish and the head is not a
            // starfish, ice cube or unique fish; 7 or 8 fish give dynamite, 9 or more a colour
            // bomb.
            if (visitedChainCount >= 7 && !lastSegment.isStarfish && !lastSegment.isIcecube && !lastSegment.isUnique)
            {
                //just for the tutorial do a check to make sure a bomb is expected otherwise it breaks it
                if (!gridScript.levelManager.isTutorial || gridScript.tutorial.expectedChain == visitedChainCount) {
                    visitedChain[visitedChainCount-1].gameObject.GetComponent<blockScript>().isBomb = true;
                    if (visitedChainCount >= 9) {
                        visitedChain[visitedChainCount-1].gameObject.GetComponent<blockScript>().isColorBomb = true;
                    } else {
                        visitedChain[visitedChainCount-1].gameObject.GetComponent<blockScript>().isDynamite = true;
                    }
                }
            }
            for (int i = 0; i < visitedChainCount; i++) {
                visitedChain[i].Find("parentObject").Find("emerfish_glow").localScale *= 0.0f;
            }
            gridScript.alphaFade(previousID, false);
			gridScript.enlargeNearbyBlocks3(false, x, y, true);
			gridScript.removeBlocks(select.localPosition, visitedChainCount, ID);
            select = null;
            previousFish = null;
            GameObject.Find("rodEnd").GetComponent<rodLine>().fishHooked = false;
            // Entries stay in visitedChain, but a count of 0 makes them stale.
            visitedChainCount = 0;
            bubbleSound.pitch = 1f;
		}
        canRemove = false;
	}
    bool blockIsNear()
    {
        // Accepts the 8 cells around previousBlock: (3,4) against (4,5) gives distances 1 and 1,
        // true, while (3,4) against (5,4) gives 2, false.
        int distX = Mathf.Abs(x - previousBlock.GetComponent<blockScript>().x);
        int distY = Mathf.Abs(y - previousBlock.GetComponent<blockScript>().y);
        if (distX < 2 && distY < 2)
        {
            return true;
        }
        return false;
    }

    public void spawnBubbles()
    {
        // One-shot burst of 12 bubbles: looping is off, playback jumps to 4.5 s, the time of the
        // single burst, and the object is destroyed after 1.5 s.
        Transform bubble = Instantiate(gridScript.bubble, transform.localPosition, Quaternion.identity);
        bubble.parent = transform.parent;
        bubble.localPosition = transform.localPosition;
        bubble.localScale = new Vector3(1, 1, 1);
        bubble.eulerAngles = new Vector3(-90, 0, 0);
        ParticleSystem ps = bubble.gameObject.GetComponent<ParticleSystem>();
        //fix the default run when spawned behavior
        var main = ps.main;
        main.startSpeed = 3f;
        main.loop = false;
        main.startLifetime = 0.8f;
        ps.time = 4.5f;
        ps.emission.SetBursts(new ParticleSystem.Burst[]{
            new ParticleSystem.Burst(4.5f, 12)
        });
        Destroy(bubble.gameObject, 1.5f);
    }
    public void spawnBombBubbles()
    {
        
        // Same as spawnBubbles but at three times the scale, with 50 slower and longer-lived
        // particles, for a bomb firing.
        Transform bubble = Instantiate(gridScript.bubble, transform.localPosition, Quaternion.identity);
        bubble.parent = transform.parent;
        bubble.localPosition = transform.localPosition;
        bubble.localScale = new Vector3(3, 3, 3);
        bubble.eulerAngles = new Vector3(-90, 0, 0);
        ParticleSystem ps = bubble.gameObject.GetComponent<ParticleSystem>();
        //fix the default run when spawned behavior
        var main = ps.main;
        main.startSpeed = 1f;
        main.loop = false;
        main.startLifetime = 1.1f;
        ps.time = 4.5f;
        ps.emission.SetBursts(new ParticleSystem.Burst[]{
            new ParticleSystem.Burst(4.5f, 50)
        });
        Destroy(bubble.gameObject, 1.5f);
        
    }
    void obstacleAnimation(int index)
    {
        gridScript.blockScripts[x, index].anim.SetTrigger("Rustle");
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        rodLine rod = GameObject.Find("rodEnd").GetComponent<rodLine>();
        // A plant touching a trigger while no chain exists tells the rod that no fish is hooked.
        if (ID == gridScript.plantID && select == null)
        {
            rod.fishHooked = false;
        }
    }
    public void highlightChain(bool highlight)
    {
        // Sets the glow alpha of every chain fish to full or zero.
        if (highlight && visitedChain != null)
        {
            for (int i = 0; i < visitedChainCount; i++)
            {
                SpriteRenderer currChild = visitedChain[i].GetComponent<blockScript>().glowChild;
                currChild.material.color = new Color32(255, 255, 255, 255);
            }
        }
        else if (!highlight && visitedChain != null)
        {
            for (int i = 0; i < visitedChainCount; i++)
            {
                SpriteRenderer currChild = visitedChain[i].GetComponent<blockScript>().glowChild;
                currChild.material.color = new Color32(255, 255, 255, 0);
            }
        }
    }
    //this is called when the line gets reset due to using a powerup!
    public void resetLine(bool hog)
    {
        // Abandons the chain without removing any fish: each member loses its flag, line and link,
        // the rod unhooks and the grid effects are undone.
        if (hog)
        {
            anim.SetTrigger("hogSpike");
        }
        for (int i = 0; i < visitedChainCount; i++)
        {
            visitedChain[i].GetComponent<blockScript>().visited = false;
            visitedChain[i].GetComponent<LineRenderer>().positionCount = 0;
            visitedChain[i].GetComponent<blockScript>().previousFish = null;
        }
        GameObject.Find("rodEnd").GetComponent<rodLine>().fishHooked = false;

        gridScript.alphaFade(ID, false);
        gridScript.enlargeNearbyBlocks3(false, x, y, true);
        select = null;
        previousFish = null;
        visitedChainCount = 0;
        bubbleSound.pitch = 1f;
    }
    public void preShatter(float delay)
    {
        // Invoke calls blockShatter by name, so renaming that method stops this call from working.
        Invoke("blockShatter", delay);
    }
    void blockShatter()
    {
        // Turns an ice-covered fish into a normal active fish: it leaves any chain link, plays the
        // shatter and its sound, restarts idle at a random point, and updates the cube count and
        // goals.
        isIcecube = false;
        blockActive = true;
        //just in case line is being crossed during shatter
        visited = false;
        previousFish = null;
        animIce.SetTrigger("Shatter");
        gridScript.scoreGUI.currentCubes++;
        animIce.gameObject.GetComponent<AudioSource>().Play();
        anim.SetBool("Stope2", false);
        anim.Play("newEmeraldFish", -1, Random.value);
        GetComponent<LineRenderer>().positionCount = 0;
        tag = "Untagged";
        //checks if there is an icecube goal to complete
        gridScript.scoreGUI.checkAndUpdateGoals(8, 0);
    }
    public void moveSpawnedBlock(float delay)
    {
        StartCoroutine(_moveSpawnedBlock(delay));
    }
    //an additional scale factor that just gradually scales block to normal size
    IEnumerator _scaleSpawnedBlock(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Skips the tween when the fish is already at full size.
        if (transform.localScale != myScale)
        {
            transform.DOScale(myScale, 1f).SetEase(Ease.InOutCubic);
        }
        yield return new WaitForSeconds(0.1f);
        // Fish cannot be selected until 0.1 s after the grow tween starts, nor while still falling.
        blockActive = !isMoving;
    }
    IEnumerator _moveSpawnedBlock(float delay)
    {
        // The fish stays inactive for delay + 1 + delay seconds: with delay 0.2 the move starts at
        // 0.2 s, lasts 1.2 s, and the fish is active again at 1.4 s.
        isMoving = true;
        blockActive = false;
        yield return new WaitForSeconds(delay);
        transform.DOMove(targetDestination, 1f + delay).SetEase(Ease.InOutBack);
        yield return new WaitForSeconds(1f + delay);
        isMoving = false;
        blockActive = true;
    }
    public void setUniqueSprite(int _ID)
    {
    }
}
