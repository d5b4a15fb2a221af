/*
 * Manages three powerups: their counts, saved to PlayerPrefs under powerupCount0 to powerupCount2,
 * the sliding menu that shows them, and their effects on the grid. powerUpToggle spends a charge
 * at once and records currentPowerupIndex. A later rodPowerup call applies that index's effect and
 * saves the counts, while cancelPowerup or a refused target refunds the charge. Index 0 removes
 * the tapped block and refills the board, index 1 spawns a chest and sweeps the hogfish, and index
 * 2 shatters every icecube. The static opened flag tracks the menu and is flipped by powerupSlide.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class powerupScript : MonoBehaviour{

    public grid gridScript;

    public Transform container;
    public Transform popupMessage;
    public Text popupMessageText;
    /// <summary>
    /// The container that rotates open for each powerup; its first child becomes the matching entry
    /// of powerupsObjects.
    /// </summary>
    public Transform[] powerupsContainers;
    public Transform[] powerupsObjects;
    /// <summary>
    /// Static, so every instance shares it and it keeps its value across scene loads.
    /// </summary>
    public static bool opened = false;

    public Vector3[] containerPositions;
    public Image[] powerups;
    public Image silverPopup;
    public Transform shadowPopup;
    public string[] popupMessages;
    /// <summary>
    /// Charges per powerup. Start overwrites each one with its saved value when there is one;
    /// otherwise the Inspector value stays.
    /// </summary>
    public int[] powerupsCount;
    public bool powerupSelected = false;

    /// <summary>
    /// Index of the selected powerup, or -1 when none is selected.
    /// </summary>
    public int currentPowerupIndex = -1;

    public AudioSource britva;

    public GameObject cancelButton;
    

    // Use this for initialization
    void Start () {
        britva = GetComponent<AudioSource>();

        popupMessages = new string[3];
        powerupsObjects = new Transform[3];
        popupMessages[0] = "Destroys any block except icecubes";
        popupMessages[1] = "Opens selected treasure chest";
        popupMessages[2] = "Destroys all icecubes on the grid";

        // The loop bound comes from powerups, so powerupsContainers and powerupsCount must be at
        // least as long, and powerupsObjects holds only three.
        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            if (PlayerPrefs.HasKey("powerupCount" + i))
            {
                powerupsCount[i] = PlayerPrefs.GetInt("powerupCount" + i);
            }

            powerupsObjects[i] = powerupsContainers[i].GetChild(0);

            // Scale 0 and a 150 degree tilt are the closed pose that powerupSlideEnum animates
            // from and back to.
            powerupsObjects[i].localScale = Vector3.zero;
            powerupsContainers[i].eulerAngles = new Vector3(0, 0, 150);
            shadowPopup.localScale = Vector3.zero;
            powerups[i].GetComponentInChildren<Text>().text = "x" + powerupsCount[i].ToString();
        }

    }

    public void powerUpToggle(int index)
    {

        // The charge is taken here but only written to PlayerPrefs at the end of rodPowerUp; a
        // cancel gives it back.
        currentPowerupIndex = index;
        powerupSelected = true;
        powerupsCount[index] -= 1;
        popupMessageText.text = popupMessages[index];
        popupMessage.DOScaleY(1, 0.5f);

        // Toggles the menu. An open menu closes and keeps the selection. A closed menu opens, and
        // its opening path calls cancelPowerup, which refunds this charge and clears the
        // selection.
        powerupSlide();

        Debug.Log("activated");

        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            powerups[i].GetComponentInChildren<Text>().text = "x" + powerupsCount[i].ToString();
        }

    }

    public void cancelPowerup()
    {
        // Refunds only while a powerup is selected and then clears the index, so a second call
        // gives nothing back.
        if(currentPowerupIndex >= 0)
        {
            powerupsCount[currentPowerupIndex] += 1;
            powerups[currentPowerupIndex].GetComponentInChildren<Text>().text = "x" + powerupsCount[currentPowerupIndex].ToString();
        }

        powerupSelected = false;
        currentPowerupIndex = -1;
        popupMessage.DOScaleY(0, 0.5f);
        if (opened)
            powerupSlide();
    }
    
    public void add2powerups()
    {
        powerupsCount[0] += 2;
        powerupsCount[1] += 1;

        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            powerups[i].GetComponentInChildren<Text>().text = "x" + powerupsCount[i].ToString();
        }

        savePowerups();
    }

    /// <summary>
    /// Besides adding charges, sets the noads preference to 1; add100powerups does the same with
    /// ten times the amounts.
    /// </summary>
    public void add10powerups()
    {
        powerupsCount[0] += 10;
        powerupsCount[1] += 5;
        powerupsCount[2] += 2;

        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            powerups[i].GetComponentInChildren<Text>().text = "x" + powerupsCount[i].ToString();
        }

        PlayerPrefs.SetInt("noads", 1);

        savePowerups();
    }

    public void add100powerups()
    {
        powerupsCount[0] += 100;
        powerupsCount[1] += 50;
        powerupsCount[2] += 20;

        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            powerups[i].GetComponentInChildren<Text>().text = "x" + powerupsCount[i].ToString();
        }

        PlayerPrefs.SetInt("noads", 1);

        savePowerups();
    }

    /// <summary>
    /// Writes the same keys Start reads, fixed at three entries.
    /// </summary>
    void savePowerups()
    {
        PlayerPrefs.SetInt("powerupCount0", powerupsCount[0]);
        PlayerPrefs.SetInt("powerupCount1", powerupsCount[1]);
        PlayerPrefs.SetInt("powerupCount2", powerupsCount[2]);

        PlayerPrefs.Save();
    }

    // Method to trigger actual behaviour of the rod power up
    public void rodPowerup(int x, int y, int ID)
    {
        StartCoroutine(rodPowerUp(x, y, ID));
    }

    void makeClickable()
    {
        // Called by name through Invoke to re-enable input after an effect's lock time.
        grid.clickable = true;
    }

    IEnumerator rodPowerUp(int x, int y, int ID)
    {

        // Index 0 acts only while blockScript.visitedChainCount is below 3 and the level is not
        // the tutorial. Otherwise nothing changes, and the spent charge and the selection stay as
        // they are.
        if (currentPowerupIndex == 0)
        {

            if (blockScript.visitedChainCount < 3 && !gridScript.levelManager.isTutorial)    // Allow to use the power up only when chainCount < 3
            {
                int removedFish = 0;
                float spawnCount = .01f;

                gridScript.sortScripts(false);
                // Ice cubes, starfish and colour bombs cannot be destroyed by the rod. The charge
                // is refunded and the selection is cleared.
                if (gridScript.blockScripts[x, y].isIcecube || gridScript.blockScripts[x, y].isStarfish || gridScript.blockScripts[x, y].isColorBomb)
                {
                    // This path leaves through yield break before the save at the end; PlayerPrefs
                    // still match, because the spent charge was never saved.
                    powerupSelected = false;
                    powerupsCount[currentPowerupIndex] += 1;
                    powerups[currentPowerupIndex].GetComponentInChildren<Text>().text = "x" + powerupsCount[currentPowerupIndex].ToString();
                    popupMessage.DOScaleY(0, 0.5f);
                    currentPowerupIndex = -1;
                    if (opened)
                        powerupSlide();
                    yield break;
                }

                if (!gridScript.blockScripts[x, y].isColorBomb)
                {
                    // Input is off for 1.5 s, which covers the two 0.7 s waits below.
                    grid.clickable = false;
                    Invoke("makeClickable", 1.5f);
                    
                    // Marks the block's cell with 10, the value the refill scan below looks for.
                    // The cell is taken from the block's own x and y.
                    gridScript.board[gridScript.blockScripts[x, y].x, gridScript.blockScripts[x, y].y] = 10;
                    
                    // Kept so that blocksFall still gets the coordinates and position after the
                    // block object is destroyed.
                    int tempX = gridScript.blockScripts[x, y].x;
                    int tempY = gridScript.blockScripts[x, y].y;
                    gridScript.blockScripts[x, y].spawnBubbles();

                    // Get the current position
                    Vector3 tempTransform = gridScript.blockScripts[x, y].gameObject.transform.position;

                    // Disable Hog prefab highlight
                    if (gridScript.blockScripts[x,y].tag == "hog")
                        gridScript.blockScripts[x, y].tag = "Untagged";

                    removedFish++;
                    // Goals are counted by uniqueID when it is positive, otherwise by ID.
                    if (gridScript.blockScripts[x, y].uniqueID > 0)
                        gridScript.scoreGUI.checkAndUpdateGoals(gridScript.blockScripts[x, y].uniqueID, 0);
                    else gridScript.scoreGUI.checkAndUpdateGoals(gridScript.blockScripts[x, y].ID, 0);

                    gridScript.mooreyPowerup.gameObject.SetActive(true);
                    gridScript.mooreyPowerup.position = gridScript.blockScripts[x, y].transform.position;
                    gridScript.mooreyPowerup.GetComponent<Animator>().SetTrigger("start");

                    // Deactivate lineRenderer
                    Destroy(gridScript.blockScripts[x, y].GetComponent<LineRenderer>());

                    // Stop animation playback
                    Animator animator = gridScript.blockScripts[x, y].GetComponentInChildren<Animator>();
                    animator.StopPlayback();

                    // HIDE POWERUP MESSAGE AND UPDATE POWERUP STATE
                    popupMessage.DOScaleY(0, 0.5f);
                    powerupSelected = false;
                    currentPowerupIndex = -1;

                    if (opened)
                        powerupSlide();

                    yield return new WaitForSeconds(0.7f); // wait for the animation to play out

                    Destroy(gridScript.blockScripts[x, y].gameObject);
                    gridScript.blockScripts[x, y] = null;

                    // Fall Blocks                 
                    gridScript.blocksFall(tempX, tempY, tempTransform);

                    yield return new WaitForSeconds(0.7f); // wait before showing next animation

                    gridScript.mooreyPowerup.gameObject.SetActive(false);
                }

                // Spawn new fish
                if (!gridScript.levelInfo.levelEnded)
                {
                    // Every cell still marked 10 gets a new block, each starting 0.3 s after the
                    // previous one: 0.01, 0.31, 0.61 s and so on. The per-cell levelEnded test
                    // stops spawning as soon as the level ends mid-scan.
                    for (int i = 0; i < gridScript.board.GetLength(0); i++)
                    {
                        for (int j = 0; j < gridScript.board.GetLength(1); j++)
                        {
                            if (gridScript.board[i, j] == 10 && !gridScript.levelInfo.levelEnded)
                            {
                                gridScript.spawnNewBlock(i, j, spawnCount, true, false);
                                spawnCount = spawnCount + 0.3f;
                            }
                        }
                    }
                }


                gridScript.sortScripts(false);

                // Uses the ID argument, not the removed block's ID; IDs outside 0 to 3 change no
                // count.
                switch (ID) // Increment the fish-to-remove count by 1 only when the fish is actually removed
                {
                    case 0:
                        gridScript.levelInfo.whiteCount++;
                        break;
                    case 1:
                        gridScript.levelInfo.pinkCount++;
                        break;
                    case 2:
                        gridScript.levelInfo.redCount++;
                        break;
                    case 3:
                        gridScript.levelInfo.yellowCount++;
                        break;
                }

            }

        }
        else if (currentPowerupIndex == 1)
        {
            // Locks input for 5 s, which covers handleHogs: 0.3 s plus 42 cells at 0.09 s, about
            // 4.08 s.
            grid.clickable = false;
            Invoke("makeClickable", 5f);
            
            // Spawn chest and kill the hogs
            GameObject.Find("opaskaContainer").GetComponent<opaskaMovement>().spawnOpaska();
            StartCoroutine(handleHogs());
            Debug.Log("joined 2");

            // HIDE POWERUP MESSAGE AND UPDATE POWERUP STATE
            popupMessage.DOScaleY(0, 0.5f);
            powerupSelected = false;
            currentPowerupIndex = -1;
            if (opened)
                powerupSlide();

        }
        else if (currentPowerupIndex == 2)
        {
            grid.clickable = false;
            Invoke("makeClickable", 5f);
            
            // Trigger penguin animation here
            GameObject.Find("penguin").GetComponent<Animator>().SetTrigger("Penguin");

            // Iterate thru the scripts and break all ice cubes
            for (int i = 0; i < gridScript.blockScripts.GetLength(0); i++)
            {
                for (int j = 0; j < gridScript.blockScripts.GetLength(1); j++)
                {
                    if (gridScript.blockScripts[i, j] && gridScript.blockScripts[i, j].isIcecube)
                    {
                        // Random.value lies between 0 and 1, so each icecube gets a delay between
                        // 4 and 7.
                        gridScript.blockScripts[i, j].preShatter(Random.value*3f+4f);
                    }
                }
            }

            // HIDE POWERUP MESSAGE AND UPDATE POWERUP STATE
            popupMessage.DOScaleY(0, 0.5f);
            powerupSelected = false;
            currentPowerupIndex = -1;
            if (opened)
                powerupSlide();
        }


        // Every branch reaches this point except the refused-target exit, so the spent charge is
        // saved here. With no selection, this only rewrites the counts.
        for (int i = 0; i < powerups.GetLength(0); i++)
        {
            PlayerPrefs.SetInt("powerupCount" + i, powerupsCount[i]);
        }
        PlayerPrefs.Save();
    }

    // Powerup menu animation
    public void powerupSlide()
    {
        // The current opened value is passed as the close flag. StartCoroutine runs the coroutine
        // up to its first yield before opened flips, so the cancelPowerup call on the opening path
        // still sees the menu as closed and does not slide again.
        if (opened == false)
        {
            StartCoroutine(powerupSlideEnum(opened));
            opened = true;
        }
        else
        {
            StartCoroutine(powerupSlideEnum(opened));
            opened = false;
        }
    }

    IEnumerator powerupSlideEnum(bool close)
    {

        // GENERAL SETTINGS TO MAKE THE ANIMATION WORK
        if (!close && !gridScript.levelInfo.levelEnded && !gridScript.levelInfo.levelWon && Time.timeScale > 0)
        {
            disableColliders(!close);

            cancelPowerup();

            cancelButton.SetActive(true);
            shadowPopup.DOScale(Vector3.one, 0.8f).SetEase(Ease.OutBack);
            silverPopup.DOFade(1, 0.4f);

            // POWER UP ANIMATION
            // Open the container
            for (int i = 2; i >= 0; i--)
            {
                powerupsContainers[i].DORotate(new Vector3(0, 0, 0), 0.4f).SetEase(Ease.OutBack);
                powerupsObjects[i].DOScale(Vector3.one, 0.4f).SetEase(Ease.OutBack);
                yield return new WaitForSeconds(.15f);
            }
        }
        else
        {
            // Close the container
            for (int i = 0; i < 3; i++)
            {
                powerupsContainers[i].DORotate(new Vector3(0, 0, 150), 0.4f).SetEase(Ease.InBack);
                powerupsObjects[i].DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
                yield return new WaitForSeconds(.15f);
            }

            disableColliders(!close);
            silverPopup.DOFade(0, 0.4f);

            cancelButton.SetActive(false);

            shadowPopup.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        }

    }

    // Method to disable all colliders when not needed
    void disableColliders(bool disable)
    {
        // Disable The Center Colliders
        for (int i = 3; i <= 5; i++)
        {
            // Covers columns 3 to 5 and rows 4 to 6, a 3 by 3 block of cells, and skips empty
            // slots. true sets each sphere radius to 0, and false restores 0.6.
            for (int j = 4; j <= 6; j++)
            {
                if (gridScript.blockScripts[i, j])
                {
                    SphereCollider sphere = gridScript.blockScripts[i, j].GetComponent<SphereCollider>();
                    if (sphere && disable) sphere.radius = 0;
                    else if (sphere && !disable) sphere.radius = 0.6f;
                }
            }
        }
    }




    // Killing the hogs

    IEnumerator handleHogs()
    {
        // Wait chest to be opened
        yield return new WaitForSeconds(0.3f);

        bool playSound = true;

        // Loop to kill the hogs
        for (int j = 0; j < 7; j++)
        {
            // Snake order over columns 0 to 5 and rows 0 to 6: even rows run left to right and odd
            // rows right to left, so row 1 starts at column 5.
            for (int i = 0; i < 6; i++)
            {
                int horizontal;
                if (j % 2 == 0)
                {
                    horizontal = i;
                }
                else
                {
                    horizontal = 5 - i;
                }

                if (gridScript.blockScripts[horizontal, j])
                {
                    // A hogfish is blown up and turned into an ordinary active block tagged hog. A
                    // block already tagged hog loses the tag, and any other block only wobbles.
                    if (gridScript.blockScripts[horizontal, j].isHogfish)
                    {
                        gridScript.blockScripts[horizontal, j].GetComponentInChildren<Animator>().SetTrigger("Bomb");
                        gridScript.blockScripts[horizontal, j].isHogfish = false;
                        gridScript.blockScripts[horizontal, j].blockActive = true;
                        gridScript.blockScripts[horizontal, j].visited = false;
                        gridScript.blockScripts[horizontal, j].previousFish = null;
                        gridScript.blockScripts[horizontal, j].gameObject.tag = "hog";
                    }
                    else if (!gridScript.blockScripts[horizontal, j].isHogfish && gridScript.blockScripts[horizontal, j].gameObject.tag == "hog")
                    {
                        gridScript.blockScripts[horizontal, j].gameObject.tag = "Untagged";
                    }
                    else
                    {
                        gridScript.blockScripts[horizontal, j].transform.DOPunchRotation(new Vector3(0, 0, 30), 1f, 10, 1f);
                    }
                }
                // The sound restarts on every second cell, 21 times over the 42 cells, and stops
                // after the sweep.
                if (playSound)
                {
                    britva.Play();
                    playSound = !playSound;
                }
                else
                {
                    playSound = !playSound;
                }
                yield return new WaitForSeconds(0.09f);
            }
        }

        britva.Stop();
    }








}
