/*
 * Animates the fish of the current chain flying off the grid with rising-then-falling sound.
 * startCoroutine runs moveFish1 or moveFish2, depending on firstIsRunning. Normally each one
 * copies blockScript's static chain into its fishPositions array, builds a route back through the
 * chain and on to three checkpoints, and sends one fish every 0.05 s along a CatmullRom DOTween
 * path, growing it to 40 and destroying it after 1.8 s. When blockScript.visitedChainCount is
 * below 3 and no powerup is selected, a fixed three-point bomb route is used instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class collectFish : MonoBehaviour {
    /// <summary>
    /// Fish to animate in chain order; slots for fish that stay are null.
    /// </summary>
    public Transform[] fishPositions1;
    public Transform[] fishPositions2;
    public Transform[] fishPositions3;
    /// <summary>
    /// Route points: the chain from the head back to the first fish, then the three checkpoints.
    /// </summary>
    public Vector3[] waypoints1;
    public Vector3[] waypoints2;
    public Transform firstCheckpoint;
    public Transform finalCheckpoint;
    public Transform secondCheckpoint;
    public Transform bombCheckpoint1;
    public Transform bombCheckpoint2;
    public Transform bobber;
    public float deltaTime;
    public bool firstIsRunning;
    public grid gridScript;
    public Transform[] visitedChain;
    public int visitedChainCount;
    /// <summary>
    /// Subtracted from the chain positions and the first checkpoint only.
    /// </summary>
    public Vector3 zOffset;
    public rodLine rod;
    public Animator anim;
    public AudioSource sfx;
	// Use this for initialization
	void Start () {
        fishPositions1 = new Transform[40];
        fishPositions2 = new Transform[40];
        waypoints1 = new Vector3[40];
        waypoints2 = new Vector3[40];
        gridScript = GameObject.Find("Grid").GetComponent<grid>();
        rod = GameObject.Find("rodEnd").GetComponent<rodLine>();
        anim = GetComponent<Animator>();
    }

    public void startCoroutine()
    {
        if (!firstIsRunning)
        {
            StartCoroutine(moveFish1());
        }
        else
        {
            StartCoroutine(moveFish2());
        }
    }

    public void stopCoroutines(float time)
    {
        // StopAllCoroutines runs after time seconds, but firstIsRunning is reset at once.
        Invoke("StopAllCoroutines", time);
        firstIsRunning = false;
    }

    IEnumerator moveFish1()
    {
        // Reads the static count from blockScript, because this copy is refreshed only inside
        // preparePositions1.
        bool isBomb = (blockScript.visitedChainCount < 3 && !gridScript.powerups.powerupSelected);
        if (!isBomb)
        {
            preparePositions1();
            prepareRoute1();
            // Holds the bobber on the first chain fish for 0.1 s per fish.
            StartCoroutine(bobberPosition(visitedChainCount * 0.1f));
        }
        else
        {
            prepareBombRoute1();
        }

        for (int i = 0; i < visitedChainCount; i++)
        {
            Vector3[] tempWaypoints;

            if (!isBomb)
            {
                // Fish i follows i + 3 points starting at index count - i and ending on the final
                // checkpoint. With 4 fish the route has 7 points (fish 3, 2, 1, 0, then the
                // checkpoints): fish 0 uses indices 4 to 6, while head fish 3 uses 1 to 6 and
                // passes fish 2, 1 and 0 first.
                tempWaypoints = new Vector3[i + 3];

                for (int j = 0; j < tempWaypoints.GetLength(0); j++)
                {
                    tempWaypoints[j] = waypoints1[visitedChainCount - i + j];
                }
            }
            else
            {
                tempWaypoints = new Vector3[3];
                for (int j = 0; j < 3; j++)
                {
                    tempWaypoints[j] = waypoints1[j];
                }
            }
            //only do this if there is a block in position
            if (fishPositions1[i] != null && fishPositions1[i].GetChild(0).tag != "starfish")
            {
                fishPositions1[i].DOPath(tempWaypoints, 1.5f, PathType.CatmullRom, PathMode.Ignore, 3, Color.red);
                fishPositions1[i].DOScale(new Vector3(40f, 40f, 1f), 1.5f);
                Invoke("fishBump", 1.3f);
                Destroy(fishPositions1[i].gameObject, 1.8f);
            }
            // Pitch falls along the chain: with 5 fish it goes 1.5, 1.4, 1.3, 1.2, 1.1.
            sfx.pitch = (1 + (visitedChainCount - i) / 10f);
            sfx.Play();

            yield return new WaitForSeconds(0.05f);
        }
        sfx.pitch = 1f;
    }

    IEnumerator moveFish2()
    {
        // Mirrors moveFish1 on the second set of arrays, except that fish tagged hog are also
        // skipped.
        bool isBomb = (blockScript.visitedChainCount < 3 && !gridScript.powerups.powerupSelected);
        if (!isBomb)
        {
            preparePositions2();
            prepareRoute2();
            StartCoroutine(bobberPosition(visitedChainCount * 0.1f));
        }
        else
        {
            prepareBombRoute2();
        }
        for (int i = 0; i < visitedChainCount; i++)
        {
            Vector3[] tempWaypoints;

            if (!isBomb)
            {
                tempWaypoints = new Vector3[i + 3];

                for (int j = 0; j < tempWaypoints.GetLength(0); j++)
                {
                    tempWaypoints[j] = waypoints2[visitedChainCount - i + j];
                }
            }
            else
            {
                tempWaypoints = new Vector3[3];
                for (int j = 0; j < 3; j++)
                {
                    tempWaypoints[j] = waypoints2[j];
                }
            }

            //skip starfish and hogs, and blank spots
            if (fishPositions2[i] != null && fishPositions2[i].GetChild(0).tag != "starfish" && fishPositions2[i].tag != "hog")
            {
                fishPositions2[i].DOPath(tempWaypoints, 1.5f, PathType.CatmullRom, PathMode.Ignore, 3, Color.red);
                fishPositions2[i].DOScale(new Vector3(40f, 40f, 1f), 1.5f);
                Invoke("fishBump", 1.3f);
                Destroy(fishPositions2[i].gameObject, 1.8f);
            }
            sfx.pitch = (1 + (visitedChainCount - i) / 10f);
            sfx.Play();
            yield return new WaitForSeconds(0.05f);

        }
        sfx.pitch = 1f;
    }
    public IEnumerator bobberPosition(float time)
    {
        // Pins the bobber to where the first chain fish is now, at each fixed-update step until
        // time runs out.
        Vector3 bobberPos = visitedChain[0].position;
        while (time >= 0)
        {
            bobber.position = bobberPos;

            time -= Time.deltaTime;

            yield return new WaitForFixedUpdate();
        }
    }

    public void prepareRoute1()
    {
        // The chain is written in reverse so index 0 is the head, followed by three checkpoint
        // slots.
        waypoints1 = new Vector3[visitedChainCount + 3];
        int j = 0;
        for (int i = visitedChainCount - 1; i >= 0; i--)
        {
            waypoints1[j] = visitedChain[i].position - zOffset;
            j++;
        }
        waypoints1[j] = firstCheckpoint.position - zOffset;
        waypoints1[j + 1] = secondCheckpoint.position;
        waypoints1[j + 2] = finalCheckpoint.position;

    }
    public void prepareRoute2()
    {
        waypoints2 = new Vector3[visitedChainCount + 3];
        int j = 0;
        for (int i = visitedChainCount - 1; i >= 0; i--)
        {
            waypoints2[j] = visitedChain[i].position - zOffset;
            j++;
        }
        waypoints2[j] = firstCheckpoint.position - zOffset;
        waypoints2[j + 1] = secondCheckpoint.position;
        waypoints2[j + 2] = finalCheckpoint.position;

    }

    public void preparePositions1()
    {

        for (int i = 0; i < fishPositions1.GetLength(0); i++)
        {
            fishPositions1[i] = null;
        }
        // Shares the static array itself, not a copy; a head that removeChain made a bomb is left
        // out by reducing the count.
        visitedChain = blockScript.visitedChain;
        visitedChainCount = blockScript.visitedChainCount;
        if (visitedChain[visitedChainCount - 1].GetComponent<blockScript>().isBomb)
        {
            visitedChainCount--;
        }

        for (int i = 0; i < visitedChainCount; i++)
        {
            //don't add this block, it doesnt move or you redo it at beginning
            if (visitedChain[i].tag != "hog" && visitedChain[i].tag != "icecube" && visitedChain[i].tag != "Respawn")
            {
                fishPositions1[i] = visitedChain[i];
            }
            else
            {
                fishPositions1[i] = null;
            }
        }
    }

    public void preparePositions2()
    {
        // Slots are cleared first because the loop below writes only the kept fish.
        for (int i = 0; i < fishPositions2.GetLength(0); i++)
        {
            fishPositions2[i] = null;
        }
        visitedChain = blockScript.visitedChain;
        visitedChainCount = blockScript.visitedChainCount;
        if (visitedChain[visitedChainCount - 1].GetComponent<blockScript>().isBomb)
        {
            visitedChainCount--;
        }

        for (int i = 0; i < visitedChainCount; i++)
        {
            //don't add this block, it doesnt move or you redo it at beginning
            if (visitedChain[i].tag != "hog" && visitedChain[i].tag != "icecube" && visitedChain[i].tag != "Respawn")
            {
                fishPositions2[i] = visitedChain[i];
            }
        }
    }

    public void prepareBombRoute1()
    {
        // Each bomb-route fish copies these three points: two bomb checkpoints, then the final
        // one.
        waypoints1 = new Vector3[3];
        waypoints1[0] = bombCheckpoint1.position;
        waypoints1[1] = bombCheckpoint2.position;

        waypoints1[2] = finalCheckpoint.position;
    }
    public void prepareBombRoute2()
    {
        waypoints2 = new Vector3[visitedChainCount + 3];
        waypoints2[0] = bombCheckpoint1.position;
        waypoints2[1] = bombCheckpoint2.position;

        waypoints2[2] = finalCheckpoint.position;
    }
    public void fishBump()
    {
        anim.SetTrigger("bump");
    }
}
