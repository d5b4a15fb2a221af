/*
 * Finds and plays a hint for a three-block match on the grid. Update counts idle time, resets it
 * while the mouse button is held, and after 10 seconds calls findMove. findMove has findValidRows
 * mark which cells may start a chain, then looks for a start block, a same-ID neighbour and a
 * same-ID neighbour of that neighbour. The three animators of a found chain go into anim.
 * sizeAnimation2 then triggers them one after another and records tempTime, and Update sends the
 * end trigger once delayAfterLastFish has passed. highlightAnimation uses the same validRows map
 * to grow allowed blocks and dim the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;


public class moveFinder : MonoBehaviour
{
    public grid gridScript;
    /// <summary>
    /// One flag per cell, sized to the board in Start. A plantID block and every cell with a higher
    /// row index in its column are false; all other cells are true. findValidRows rebuilds it.
    /// </summary>
    public bool[,] validRows;


    /// <summary>
    /// Animators of the current hint chain in chain order: start block, second block, third block.
    /// Start allocates the three slots.
    /// </summary>
    public Animator[] anim;
    /// <summary>
    /// Filled only by sizeAnimation. For each link of the chain, startPositions holds the position
    /// of the earlier block's child named center, endPositions the later block's, and startTimes
    /// the time that link's trigger fired.
    /// </summary>
    public Vector3[] startPositions;
    public Vector3[] endPositions;
    public float[] startTimes;



    /// <summary>
    /// Seconds without the mouse button held; a hint fires when it reaches 10. It grows by
    /// Time.deltaTime, so it stays put while Time.timeScale is 0.
    /// </summary>
    private float timeToHint;
    /// <summary>
    /// Set to Time.time by highlightAnimation once its triggers have been sent.
    /// </summary>
    public float flashingCooldown;
    /// <summary>
    /// Size of the chain being built in findMove, from 1 to 3; reset to 1 at the end of each call.
    /// </summary>
    private int chainLength;
    private int tempID;
    /// <summary>
    /// Nonzero while a hint is showing and its end trigger is still due; Update clears it after
    /// sending highlightChainEnd.
    /// </summary>
    private int chainCount;
    /// <summary>
    /// Time at which sizeAnimation2 finished its last wait, the reference point for the end
    /// trigger.
    /// </summary>
    private float tempTime;

    public Transform testTween;
    public Vector3[] waypoints;

    /// <summary>
    /// Seconds between the highlight triggers of consecutive chain blocks. With the defaults, the
    /// end trigger comes about 0.3 + 0.3 = 0.6 s after the third block's start trigger.
    /// </summary>
    public float delayBetweenFishes = 0.3f;
    public float delayAfterLastFish = 0.3f;

    void Start()
    {
        // Needs gridScript to be sized already; nothing here resizes the map if the board
        // dimensions change later.
        validRows = new bool[gridScript.boardWidth, gridScript.boardHeigth];


        anim = new Animator[3];
        startPositions = new Vector3[3];
        endPositions = new Vector3[3];
        startTimes = new float[3];     

    }

    // Method to find the next move

    // Grid search method that prioritizes blocks at an upper row
    // Start the grid of from an initial point down the screen

    public void findMove(int row)
    {
        // Rebuilds validRows first, so chains only start from cells with a lower row index than
        // any plantID block in their column.
        findValidRows();
        // Reset all checkedForMove variables to false
        for (int i = 0; i < gridScript.boardWidth; i++)
        {
            for (int j = 0; j < gridScript.boardHeigth; j++)
            {
                // Assumes every blockScripts slot holds a block.
                gridScript.blockScripts[i, j].checkedForMove = false;
            }
        }

        // Cycle through the grid to look for the next move
        for (int x = 0; x < gridScript.boardWidth; x++)
        {
            // Columns are scanned from index 0, and within a column rows run upward from the given
            // row. The first complete chain wins, so findMove(0) prefers low x, then low y.
            for (int y = row; y < gridScript.boardHeigth; y++)
            {
                if (validRows[x, y])
                {

                    Debug.Log("here");
                    int i = x;
                    int j = y;
                    tempID = gridScript.blockScripts[i, j].ID;     // Get the ID to overwrite later
                    chainLength = 1;                    // Initial chain length
                    // The start block's animator always takes slot 0; slots 1 and 2 keep their
                    // previous values until overwritten.
                    anim[0] = gridScript.blockScripts[i, j].anim;


                    // Neighbours are tried in the order (i+1,j), (i+1,j+1), (i,j+1), (i-1,j+1),
                    // (i-1,j), (i-1,j-1), (i,j-1), (i+1,j-1). The first same-ID match is taken and
                    // the walk moves onto it, and each test checks bounds before indexing.
                    if (i < (gridScript.boardWidth - 1) && (gridScript.blockScripts[(i + 1), j].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i + 1), j].anim;

                        // Marking the start block keeps the third-block search from picking it
                        // again, since it is also a neighbour of the second block.
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i++;
                    }

                    else if (i < (gridScript.boardWidth - 1) && j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[(i + 1), (j + 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i + 1), (j + 1)].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i++;
                        j++;
                    }

                    else if (j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[i, (j + 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[i, (j + 1)].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        j++;
                    }

                    else if (i > 0 && j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[(i - 1), (j + 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i - 1), (j + 1)].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i--;
                        j++;
                    }

                    else if (i > 0 && (gridScript.blockScripts[(i - 1), j].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i - 1), j].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i--;
                    }

                    else if (i > 0 && j > 0 && (gridScript.blockScripts[(i - 1), (j - 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i - 1), (j - 1)].anim;

                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i--;
                        j--;
                    }

                    else if (j > 0 && (gridScript.blockScripts[i, (j - 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[i, (j - 1)].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        j--;
                    }

                    else if (i < (gridScript.boardWidth - 1) && j > 0 && (gridScript.blockScripts[(i + 1), (j - 1)].ID == tempID))
                    {
                        chainLength = 2;
                        anim[1] = gridScript.blockScripts[(i + 1), (j - 1)].anim;
                        gridScript.blockScripts[i, j].checkedForMove = true;

                        // Iterate the grid coordinates through the new block we found
                        i++;
                        j--;
                    }

                    else continue;


                    // Chain of 2 identical blocks has been found. Now look for a 3 chain
                    if (chainLength == 2)
                    {

                        // Same neighbour order around the second block, now also skipping marked
                        // blocks. Example: start (2,3) and second (3,3) both with ID 4; the start
                        // is marked, so (4,3) with ID 4 completes the chain and (2,3) is not
                        // counted twice.
                        if (i < (gridScript.boardWidth - 1) && (gridScript.blockScripts[(i + 1), j].ID == tempID) && !gridScript.blockScripts[(i + 1), j].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i + 1), j].anim;
                        }
                        else if (i < (gridScript.boardWidth - 1) && j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[(i + 1), (j + 1)].ID == tempID) && !gridScript.blockScripts[(i + 1), (j + 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i + 1), (j + 1)].anim;
                        }
                        else if (j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[i, (j + 1)].ID == tempID) && !gridScript.blockScripts[i, (j + 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[i, (j + 1)].anim;
                        }
                        else if (i > 0 && j < (gridScript.boardHeigth - 1) && (gridScript.blockScripts[(i - 1), (j + 1)].ID == tempID) && !gridScript.blockScripts[(i - 1), (j + 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i - 1), (j + 1)].anim;
                        }

                        else if (i > 0 && (gridScript.blockScripts[(i - 1), j].ID == tempID) && !gridScript.blockScripts[(i - 1), j].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i - 1), j].anim;
                        }
                        else if (i > 0 && j > 0 && (gridScript.blockScripts[(i - 1), (j - 1)].ID == tempID) && !gridScript.blockScripts[(i - 1), (j - 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i - 1), (j - 1)].anim;
                        }
                        else if (j > 0 && (gridScript.blockScripts[i, (j - 1)].ID == tempID) && !gridScript.blockScripts[i, (j - 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[i, (j - 1)].anim;
                        }
                        else if (i < (gridScript.boardWidth - 1) && j > 0 && (gridScript.blockScripts[(i + 1), (j - 1)].ID == tempID) && !gridScript.blockScripts[(i + 1), (j - 1)].checkedForMove)
                        {
                            chainLength = 3;
                            anim[2] = gridScript.blockScripts[(i + 1), (j - 1)].anim;
                        }
                        // Unmarked again, so a later start can take this block as its third.
                        gridScript.blockScripts[x, y].checkedForMove = false;
                    }

                    // Only a full chain of three plays a hint; a pair is dropped and the scan
                    // moves on.
                    if (chainLength == 3)
                    {
                        StartCoroutine(sizeAnimation2());

                        // Leaves the row loop; the check after that loop then leaves the column
                        // loop.
                        break;
                    }

                }
                if (chainLength == 3) break; // if break here we will exit the first loop
            }
            if (chainLength == 3) break; // if break here we will exit the first loop
        }
        // Without this reset, the chainLength == 3 checks could stop the next call's scan at its
        // first invalid cell.
        chainLength = 1;        // restore default to 1
    }

    /// <summary>
    /// Works in two passes. All cells are set true, then in each column the lowest-index plantID
    /// block and every cell above it in index are set false. Example: with height 7 and a plant at
    /// (1,2), cells (1,0) and (1,1) stay true and (1,2) to (1,6) become false. The validRows test
    /// keeps later plants in the same column from redoing the marking.
    /// </summary>
    public void findValidRows()
    {
        for (int i = 0; i < gridScript.boardWidth; i++)
        {
            for (int j = 0; j < gridScript.boardHeigth; j++)
            {
                validRows[i, j] = true;
            }
        }

        for (int i = 0; i < gridScript.boardWidth; i++)
        {
            for (int j = 0; j < gridScript.boardHeigth; j++)
            {
                if (gridScript.blockScripts[i, j].ID == gridScript.plantID && validRows[i, j])
                {
                    for (int k = j; k < gridScript.boardHeigth; k++)
                    {
                        validRows[i, k] = false;
                    }

                }
            }
        }
    }


    /// <summary>
    /// Records, for links 0→1 and 1→2, the positions of each block's child named center. It then
    /// fires highlightChain on the three blocks 0.3 s apart, stamping startTimes and chainCount as
    /// each later block starts. Needs all three anim slots filled, each with a center child.
    /// </summary>
    private IEnumerator sizeAnimation() {

        for (int i = 1; i < 3; i++)
        {
            startPositions[i-1] = anim[i-1].transform.Find("center").position;
            endPositions[i-1] = anim[i].transform.Find("center").position;
        }

        for (int i = 0; i < 3; i++)
        {
            anim[i].SetTrigger("highlightChain");
            if (i > 0)
            {
                startTimes[i - 1] = Time.time;
                chainCount = i;
            }
            yield return new WaitForSeconds(0.3f);
        }


    }

    /// <summary>
    /// Fires highlightChain on each filled anim slot and waits delayBetweenFishes after each one,
    /// including the last. Only then are tempTime and chainCount set, which arms the end trigger in
    /// Update.
    /// </summary>
    IEnumerator sizeAnimation2()
    {

        for (int i = 0; i < 3; i++)
        {
            if (anim[i] != null)
                anim[i].SetTrigger("highlightChain");
            yield return new WaitForSeconds(delayBetweenFishes);
        }

        tempTime = Time.time;
        chainCount = 1;

    }

    /// <summary>
    /// Triggers Grow on every valid non-icecube block and downLight on every invalid block that is
    /// neither a plant nor an icecube; plants and icecubes get no trigger. After one frame,
    /// flashingCooldown takes the current time.
    /// </summary>
    public IEnumerator highlightAnimation()
    {
        findValidRows();

        for (int i = 0; i < gridScript.boardWidth; i++)
        {
            for (int j = 0; j < gridScript.boardHeigth; j++)
            {
                if (validRows[i, j] && !gridScript.blockScripts[i, j].isIcecube)
                {
                    gridScript.blockScripts[i, j].anim.SetTrigger("Grow");
                }
                else if (gridScript.blockScripts[i, j].ID != gridScript.plantID && !gridScript.blockScripts[i, j].isIcecube)
                {
                    gridScript.blockScripts[i, j].anim.SetTrigger("downLight");
                }
            }
        }

        yield return null;

        flashingCooldown = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Call function to return teh newly initialized chain and trigger the animation for the chain
        timeToHint += Time.deltaTime;
        // Checked before the mouse test, so a hint can still fire on the frame the button goes
        // down.
        if (timeToHint >= 10)
        {
            findMove(0);
            timeToHint = 0;
        }
        // GetMouseButton is true on every frame the button is held, so holding it keeps the timer
        // at zero.
        if (Input.GetMouseButton(0))
        {
            timeToHint = 0;
        }


        // Once the last highlight has waited another delayAfterLastFish, every filled slot gets
        // highlightChainEnd and the hint is cleared.
        if (chainCount > 0)
        {
            if (Time.time - tempTime > delayAfterLastFish)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (anim[i] != null)
                        anim[i].SetTrigger("highlightChainEnd");
                }
                chainCount = 0;
            }
        }


    }
}
