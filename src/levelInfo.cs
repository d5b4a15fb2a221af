/*
 * Runs one level in the game scene. Update counts down deactivateTime, then starts the move
 * counter and builds the board, using the tutorial builder for levels 1, 5, 16 and 31. It also
 * flags a win once scoreGUI reports one. LateUpdate handles running out of moves: it first offers
 * a lose popup whose outcome comes from adManager, and the next time moves run out it triggers the
 * lose animation. levelStart resets the per-level state and goals, while the remaining public
 * methods serve the end-of-level and pause UI, with setPopup pointing the shared text and star
 * fields at the won or lost popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelInfo : MonoBehaviour
{
    public Animator levelNumber;
    public Animator levelObjective;
    public Animator levelWin;
    public Animator levelLose;
    public ScoreGUI scoreGUI;
    public TimeGUI timeGUI;
    public GameObject ending;
    public grid gridScript;

    /// <summary>
    /// Seconds until the board is generated; Update subtracts deltaTime every frame.
    /// </summary>
    public float deactivateTime = 3f;

    /// <summary>
    /// Once true, LateUpdate no longer checks for running out of moves.
    /// </summary>
    public bool levelEnded = false;
    public bool levelWon = false;

    public int pointsGoal;
    public int movesGoal;
    public int cubesGoal;
    public int currentCubes;

    public moveFinder moveFinder;

    //Number of cubes Counted
    public int pinkCount;
    public int whiteCount;
    public int redCount;
    public int yellowCount;

    public int score;

    //UI Element
    public Text pinkCountText;
    public Text whiteCountText;
    public Text redCountText;
    public Text yellowCountText;
    public Text scoreText;
    public Text levelText;

    //Star rating UI
    public Transform[] starsPositions;
    public Transform[] starsStartPositions;
    public Transform[] starsObjects;

    public GameObject popup;
    public GameObject popupWon;
    public GameObject popupLost;
    public Text buttontext;
    public tutorials tutorial;

    /// <summary>
    /// popupShown means the lose popup was already offered this level; popupSpawned means it is
    /// open and waiting on adManager.
    /// </summary>
    public bool popupShown = false;
    public bool popupSpawned = false;
    public RectTransform losePopup;
    public adManager adManager;

    // Start is called before the first frame update
    void Start()
    {
        moveFinder = GameObject.Find("Grid").GetComponent<moveFinder>();
        tutorial = gridScript.gameObject.GetComponent<tutorials>();
        adManager = GameObject.Find("adManager").GetComponent<adManager>();
    }

    // Update is called once per frame
    void Update()
    {
        deactivateTime -= Time.deltaTime;
        if (deactivateTime <= 0)
        {
            timeGUI.startCount = true;
            // Pushing the timer out by 99999 seconds keeps this block from repeating during normal
            // play.
            deactivateTime = 99999;
            if (gridScript.levelManager.level == 1 || gridScript.levelManager.level == 5 || gridScript.levelManager.level == 16 || gridScript.levelManager.level == 31)
            {
                tutorial.genBoard();
            }
            else
            {
                gridScript.GenBoard();
            }
        }

        if (scoreGUI.levelWon && scoreGUI.levelStarted)
        {
            // Clearing levelStarted makes the win trigger fire only once.
            scoreGUI.levelStarted = false;
            levelEnded = true;
            levelWon = true;
            levelWin.SetTrigger("Start");
        }
    }

    private void LateUpdate()
    {
        if (timeGUI.moves <= 0 && timeGUI.startCount && !levelEnded)
        {
            if (!popupShown)
            {
                // On the first frame the popup grows from zero to full size over 0.7 s with an
                // overshooting ease, the half fade turns on, and the current tempScore is shown.
                if (!popupSpawned)
                {
                    losePopup.localScale = Vector3.zero;

                    losePopup.gameObject.SetActive(true);

                    losePopup.DOScale(Vector3.one, 0.7f).SetEase(Ease.OutBack);

                    GameObject.Find("fadeSprite").GetComponent<fadeEvent>().halfFade(true);
                    popupSpawned = true;

                    losePopup.GetChild(3).GetChild(0).GetComponent<Text>().text = scoreGUI.tempScore.ToString();
                }

                // Polled each frame until adManager.state is nonzero. State 1 adds five moves (0
                // becomes 5), so the outer check stops matching and play resumes; any other state
                // just closes the popup. The state is then reset to 0 so it is not applied twice.
                if (adManager.state != 0)
                {
                    switch (adManager.state)
                    {
                        case 1:
                            timeGUI.moves += 5;
                            break;
                        case 2:
                            break;
                        case 3:
                            break;

                        default:
                            break;
                    }
                    GameObject.Find("fadeSprite").GetComponent<fadeEvent>().halfFade(false);

                    losePopup.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack);

                    popupShown = true;

                    popupSpawned = false;

                    adManager.state = 0;
                }
            }
            else
            {
                // Reached when moves run out again after the popup was already offered: the
                // counter stops and the level is lost.
                timeGUI.startCount = false;
                levelEnded = true;
                levelLose.SetTrigger("Start");
            }
        }
    }

    /// <summary>
    /// Resetting popupShown gives each level start exactly one lose-popup offer. Goal and target
    /// pairs go straight to scoreGUI.setupGoals, and the score is zeroed before updateScore redraws
    /// it.
    /// </summary>
    public void levelStart(int moves, int _goals, int goal1, int target1, int goal2, int target2, int goal3, int target3, int goal4, int target4)
    {
        GameObject.Find("LevelGUI").GetComponent<Text>().text = "Level " + gridScript.levelManager.level.ToString();
        popupShown = false;
        levelWon = false;
        levelEnded = false;
        scoreGUI.setupGoals(_goals, goal1, target1, goal2, target2, goal3, target3, goal4, target4);
        levelManager levelManager = GameObject.Find("levelManager").GetComponent<levelManager>();
        Text levelText = levelNumber.GetComponent<Text>();
        levelText.text = "Level " + levelManager.level.ToString();
        Text objectiveText = levelObjective.GetComponent<Text>();
        timeGUI.timeMode = false;
        timeGUI.moves = moves;
        scoreGUI.tempScore = 0;
        scoreGUI.score = 0;
        scoreGUI.updateScore();
        // Only the four tutorial levels set the objective text; other levels keep whatever text
        // the object already has.
        if(gridScript.levelManager.level == 1)
        {
            objectiveText.text = "Tutorial: Game Basics";
        }
        if (gridScript.levelManager.level == 5)
        {
            objectiveText.text = "Tutorial: Starfish & Star rating";
        }
        if (gridScript.levelManager.level == 16)
        {
            objectiveText.text = "Tutorial: Hogfish";
        }
        if (gridScript.levelManager.level == 31)
        {
            objectiveText.text = "Tutorial: Ice Blocks";
        }
        levelNumber.SetTrigger("Start");
        GameObject.Find("GoalGUI").GetComponent<Animator>().SetTrigger("goalStart");
    }

    public void skipLevel()
    {
        GameObject pauseMenu;
        pauseMenu = GameObject.Find("PauseMenu");
        levelWon = true;
        // Restores normal time so countdowns and animations driven by deltaTime run again.
        // GameObject.Find only returns active objects, so the null check covers a pause menu that
        // is already hidden.
        Time.timeScale = 1f;
        if (pauseMenu)
        {
            pauseMenu.SetActive(false);
        }
    }

    public void gameCompleted()
    {
        ending.SetActive(true);
    }

    public void nextLevel(bool restart)
    {
        Time.timeScale = 1f;
        levelManager levelManager = GameObject.Find("levelManager").GetComponent<levelManager>();
        if (restart)
        {
            // A restart removes the current board; after a win the level counter is stepped back
            // one before levelManager.nextLevel runs.
            StartCoroutine(gridScript.removeBoard());
            if (levelWon)
            {
                levelManager.level--;
            }
        }
        levelManager.isTutorial = false;
        StartCoroutine(levelManager.nextLevel());
    }

    public void toMainMenu()
    {
        bgmManager bgmManager = GameObject.Find("BGM").GetComponent<bgmManager>();
        bgmManager.bgmStop();
        // LoadScene finishes on the next frame, so Grid is still found in the current scene and
        // its gameStarted flag is cleared.
        SceneManager.LoadScene(2);
        grid gridScript = GameObject.Find("Grid").GetComponent<grid>();
        gridScript.gameStarted = false;
    }

    /// <summary>
    /// Both branches rely on the same child layout: child 3 holds the pink, white, red and yellow
    /// count texts in that order, child 5's first child is the score text, and children 3 to 5 of
    /// child 4 are the stars. starsObjects must have at least three entries.
    /// </summary>
    public void setPopup(bool won)
    {
        if (won)
        {
            popup = popupWon;
            pinkCountText = popupWon.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            whiteCountText = popupWon.transform.GetChild(3).GetChild(1).GetComponent<Text>();
            redCountText = popupWon.transform.GetChild(3).GetChild(2).GetComponent<Text>();
            yellowCountText = popupWon.transform.GetChild(3).GetChild(3).GetComponent<Text>();
            scoreText = popupWon.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            starsObjects[0] = popupWon.transform.GetChild(4).GetChild(3);
            starsObjects[1] = popupWon.transform.GetChild(4).GetChild(4);
            starsObjects[2] = popupWon.transform.GetChild(4).GetChild(5);
        }
        else
        {
            popup = popupLost;      //set prefab
            pinkCountText = popupLost.transform.GetChild(3).GetChild(0).GetComponent<Text>();
            whiteCountText = popupLost.transform.GetChild(3).GetChild(1).GetComponent<Text>();
            redCountText = popupLost.transform.GetChild(3).GetChild(2).GetComponent<Text>();
            yellowCountText = popupLost.transform.GetChild(3).GetChild(3).GetComponent<Text>();
            scoreText = popupLost.transform.GetChild(5).GetChild(0).GetComponent<Text>();
            starsObjects[0] = popupLost.transform.GetChild(4).GetChild(3);
            starsObjects[1] = popupLost.transform.GetChild(4).GetChild(4);
            starsObjects[2] = popupLost.transform.GetChild(4).GetChild(5);
        }
    }
}
