/*
 * Keeps one persistent object that runs the level flow across scenes. It loads saved progress from
 * PlayerPrefs and, while build index 3 is active, finds that scene's grid, level info and pause
 * menu. It starts a level by passing that level's fixed numbers to levelInfo.levelStart. Each
 * frame, Update watches levelInfo for a win or an end; on a win it records stars and the highest
 * unlocked level and saves them. Both outcomes remove the board and run spawnPopup, which shows
 * the result, advances level on a win and counts the score up through fishScoreAnimation, before
 * nextLevel resets the counts and loads the new level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.SceneManagement;

public class levelManager : MonoBehaviour {

    public grid gridScript;
    public levelInfo levelInfo;
    /// <summary>
    /// True from loadLevel until Update handles a win or an end; clearing it there makes each
    /// outcome be handled once per level.
    /// </summary>
    public bool gameStarted;

    public Scene mainMenu;
    public int level;
    public int maxLevel;
    public GameObject pauseMenu;
    /// <summary>
    /// Best star count per level index, read from and written to the keys "levelStars" plus the
    /// index; sized 76 in Awake, so valid indexes are 0 to 75.
    /// </summary>
    public int[] levelStars;
    /// <summary>
    /// Stars for the level in play. On a win Update lifts 0 to 1 and sets 4 below level 5;
    /// spawnPopup shows one star per point above 1; loadLevel clears it to 0.
    /// </summary>
    public int currentStars;
    public int nextSprite;
    public bool isTutorial;
    public bool[] starsContent;
    public bool dreamfishActivated;

    public Sprite star;
    public Sprite openLevel;
    public Sprite completedLevel;

    public GameObject fadeSprite;
    public AudioSource starAudio;

    /// <summary>
    /// The first levelManager to wake; later copies compare themselves against it in Awake.
    /// </summary>
    private static levelManager instance = null;

    private AudioSource myAudio;

    public levelButton currentLevel;

    public tutorials tutorial;

    int[] levels;

    /// <summary>
    /// Set to false each time loadLevel starts a level.
    /// </summary>
    public bool needRefresh = true;

    /// <summary>
    /// Counts result popups shown while ads are enabled; an interstitial is shown on every second
    /// one.
    /// </summary>
    int interstitialCount = 0;

    void Awake() {
        // Caps rendering at 60 frames per second for the whole app.
        Application.targetFrameRate = 60;
        if (instance != null && instance != this) {
            //Destroy this, this enforces our singleton pattern so there can only be one instance of levelManager.
            Destroy(this.gameObject);
        }
        //If instance is null, that means this is the first ever instance of this object.
        else {
            instance = this;
        }
        // Allocated in Awake, which runs before Start, so the array exists when Start fills it
        // from PlayerPrefs.
        levelStars = new int[76];
        starsContent = new bool[5];

        // Keeps this object, with its level, star and ad counter state, alive when scenes change.
        DontDestroyOnLoad(this.gameObject);

    }

    void Start() {

        mainMenu = SceneManager.GetSceneByName("mainMenu");
        myAudio = GetComponent<AudioSource>();

        // Read back from the "maxLevel" key that the win branch writes; missing, it reads as 0.
        maxLevel = PlayerPrefs.GetInt("maxLevel");

        fadeSprite = GameObject.Find("fadePanel");

        // Missing keys read as 0, so a fresh install starts with no stars on any level.
        for (int i = 0; i < levelStars.GetLength(0); i++) {
            levelStars[i] = PlayerPrefs.GetInt("levelStars" + i);
        }

        // level and maxLevel are raised to at least 1 so a fresh start begins at level 1.
        if (level < 1) {
            level = 1;
        }

        if (maxLevel < 1) {
            maxLevel = 1;
        }

        // Scene references are only looked up while the scene at build index 3 is active;
        // otherwise they keep whatever they held.
        if (SceneManager.GetActiveScene().buildIndex == 3) {
            gridScript = GameObject.Find("Grid").GetComponent<grid>();
            levelInfo = GameObject.Find("levelInfo").GetComponent<levelInfo>();
            pauseMenu = GameObject.Find("PauseMenu");
            fadeSprite = GameObject.Find("fadeSprite");
            tutorial = GameObject.Find("Grid").GetComponent<tutorials>();
        }

    }

    void Update() {
        if (SceneManager.GetActiveScene().buildIndex == 3) {
            // Because this object survives scene loads, gridScript compares equal to null once the
            // grid it pointed to is destroyed; the references are then found again and the current
            // level is started.
            if (gridScript == null) {
                gridScript = GameObject.Find("Grid").GetComponent<grid>();
                levelInfo = GameObject.Find("levelInfo").GetComponent<levelInfo>();
                pauseMenu = GameObject.Find("PauseMenu");
                gridScript.fadeSprite.SetTrigger("fadeOut");

                loadLevel(level);
            }

        }

        if (SceneManager.GetActiveScene().buildIndex == 3) {
            // A win takes precedence when both flags are set, since the end branch is only reached
            // through the else.
            if (levelInfo.levelWon && gameStarted) {

                StartCoroutine(gridScript.removeBoard());

                gameStarted = false;

                // Example: a win with 0 stars records 1; on levels 1 to 4 the count is replaced by
                // 4, so those levels save the top count.
                if (currentStars == 0) {
                    currentStars = 1;
                }

                if (level < 5) {
                    currentStars = 4;
                }

                // Only improves the saved best; replaying a level for fewer stars leaves its entry
                // unchanged.
                if (levelStars[level] < currentStars) {
                    levelStars[level] = currentStars;
                }

                // Unlocks the next level: winning level 7 with maxLevel 7 makes it 8, while
                // winning an earlier level leaves it as it is.
                if ((level + 1) > maxLevel) {
                    maxLevel = (level + 1);
                }

                // All 76 star entries are written on each win, then flushed to disk with Save.
                PlayerPrefs.SetInt("maxLevel", maxLevel);
                for (int i = 0; i < levelStars.GetLength(0); i++) {
                    PlayerPrefs.SetInt("levelStars" + i, levelStars[i]);
                }

                PlayerPrefs.Save();

                gameStarted = false;

                StartCoroutine(spawnPopup());

            } else if (levelInfo.levelEnded && gameStarted) {

                StartCoroutine(gridScript.removeBoard());

                gameStarted = false;

                StartCoroutine(spawnPopup());
            }

        }
    }

    /// <summary>
    /// Starts the given level by passing its fixed row of ten numbers to levelInfo.levelStart; the
    /// parameter shadows the field. Case 76 calls gameCompleted instead, and values outside 1 to 76
    /// hit the default and start nothing.
    /// </summary>
    public void loadLevel(int level) {
        switch (level) {
            case (1):
            levelInfo.levelStart(25, 1, 0, 10, 0, 0, 0, 0, 0, 0);
            break;
            case (2):
            levelInfo.levelStart(25, 2, 1, 10, 2, 10, 0, 0, 0, 0);
            break;
            case (3):
            levelInfo.levelStart(25, 2, 7, 5, 2, 10, 0, 0, 0, 0);
            break;
            case (4):
            levelInfo.levelStart(25, 2, 4, 6, 11, 1, 0, 0, 0, 0);
            break;
            case (5):
            levelInfo.levelStart(25, 2, 2, 15, 5, 7, 0, 0, 0, 0);
            break;
            case (6):
            levelInfo.levelStart(25, 2, 3, 10, 13, 1, 0, 0, 0, 0);
            break;
            case (7):
            levelInfo.levelStart(25, 2, 6, 6, 0, 10, 0, 0, 0, 0);
            break;
            case (8):
            levelInfo.levelStart(25, 2, 10, 1, 2, 12, 0, 0, 0, 0);
            break;
            case (9):
            levelInfo.levelStart(25, 2, 12, 1, 11, 1, 0, 0, 0, 0);
            break;
            case (10):
            levelInfo.levelStart(25, 2, 0, 12, 3, 12, 0, 0, 0, 0);
            break;
            case (11):
            levelInfo.levelStart(25, 2, 10, 1, 5, 7, 0, 0, 0, 0);
            break;
            case (12):
            levelInfo.levelStart(25, 2, 13, 1, 2, 15, 0, 0, 0, 0);
            break;
            case (13):
            levelInfo.levelStart(25, 3, 0, 10, 1, 10, 3, 10, 0, 0);
            break;
            case (14):
            levelInfo.levelStart(25, 2, 2, 10, 4, 6, 0, 0, 0, 0);
            break;
            case (15):
            levelInfo.levelStart(25, 2, 10, 1, 11, 1, 0, 0, 0, 0);
            break;
            case (16):
            levelInfo.levelStart(25, 1, 2, 20, 0, 0, 0, 0, 0, 0);
            break;
            case (17):
            levelInfo.levelStart(25, 2, 0, 15, 3, 15, 0, 0, 0, 0);
            break;
            case (18):
            levelInfo.levelStart(25, 2, 12, 1, 6, 8, 0, 0, 0, 0);
            break;
            case (19):
            levelInfo.levelStart(25, 3, 1, 15, 4, 7, 6, 7, 0, 0);
            break;
            case (20):
            levelInfo.levelStart(25, 3, 10, 1, 11, 1, 2, 10, 0, 0);
            break;
            case (21):
            levelInfo.levelStart(25, 3, 0, 15, 5, 7, 6, 7, 0, 0);
            break;
            case (22):
            levelInfo.levelStart(25, 2, 3, 20, 2, 20, 0, 0, 0, 0);
            break;
            case (23):
            levelInfo.levelStart(25, 4, 4, 6, 5, 6, 6, 6, 7, 6);
            break;
            case (24):
            levelInfo.levelStart(25, 3, 12, 1, 0, 10, 3, 10, 0, 0);
            break;
            case (25):
            levelInfo.levelStart(25, 2, 5, 10, 6, 10, 0, 0, 0, 0);
            break;
            case (26):
            levelInfo.levelStart(25, 4, 0, 10, 1, 10, 2, 10, 3, 10);
            break;
            case (27):
            levelInfo.levelStart(25, 3, 10, 1, 4, 7, 5, 7, 0, 0);
            break;
            case (28):
            levelInfo.levelStart(25, 3, 11, 1, 0, 10, 2, 10, 0, 0);
            break;
            case (29):
            levelInfo.levelStart(25, 4, 1, 10, 3, 10, 4, 7, 7, 7);
            break;
            case (30):
            levelInfo.levelStart(25, 3, 12, 1, 0, 10, 2, 10, 0, 0);
            break;
            case (31):
            levelInfo.levelStart(25, 1, 8, 8, 0, 0, 0, 0, 0, 0);
            break;
            case (32):
            levelInfo.levelStart(25, 1, 8, 10, 0, 0, 0, 0, 0, 0);
            break;
            case (33):
            levelInfo.levelStart(25, 1, 8, 12, 0, 0, 0, 0, 0, 0);
            break;
            case (34):
            levelInfo.levelStart(25, 2, 8, 10, 13, 1, 0, 0, 0, 0);
            break;
            case (35):
            levelInfo.levelStart(25, 2, 8, 7, 3, 15, 0, 0, 0, 0);
            break;
            case (36):
            levelInfo.levelStart(25, 3, 8, 8, 5, 6, 6, 6, 0, 0);
            break;
            case (37):
            levelInfo.levelStart(25, 2, 8, 12, 7, 8, 0, 0, 0, 0);
            break;
            case (38):
            levelInfo.levelStart(25, 2, 10, 1, 8, 12, 0, 0, 0, 0);
            break;
            case (39):
            levelInfo.levelStart(25, 3, 8, 10, 0, 10, 1, 10, 0, 0);
            break;
            case (40):
            levelInfo.levelStart(25, 1, 8, 21, 0, 0, 0, 0, 0, 0);
            break;
            case (41):
            levelInfo.levelStart(25, 2, 8, 12, 3, 15, 0, 0, 0, 0);
            break;
            case (42):
            levelInfo.levelStart(25, 3, 8, 5, 4, 7, 5, 7, 0, 0);
            break;
            case (43):
            levelInfo.levelStart(25, 3, 8, 8, 2, 15, 3, 15, 0, 0);
            break;
            case (44):
            levelInfo.levelStart(25, 4, 8, 8, 4, 7, 6, 7, 7, 7);
            break;
            case (45):
            levelInfo.levelStart(25, 2, 8, 9, 3, 15, 0, 0, 0, 0);
            break;

            case (46):
            levelInfo.levelStart(25, 2, 4, 12, 5, 12, 0, 0, 0, 0);
            break;
            case (47):
            levelInfo.levelStart(25, 2, 0, 20, 3, 20, 0, 0, 0, 0);
            break;
            case (48):
            levelInfo.levelStart(25, 2, 8, 6, 2, 20, 0, 0, 0, 0);
            break;
            case (49):
            levelInfo.levelStart(25, 2, 1, 20, 0, 10, 0, 0, 0, 0);
            break;
            case (50):
            levelInfo.levelStart(25, 3, 8, 6, 5, 10, 7, 10, 0, 0);
            break;
            case (51):
            levelInfo.levelStart(25, 2, 0, 20, 3, 20, 0, 0, 0, 0);
            break;
            case (52):
            levelInfo.levelStart(25, 3, 8, 12, 6, 10, 7, 10, 0, 0);
            break;
            case (53):
            levelInfo.levelStart(25, 3, 8, 7, 0, 15, 1, 15, 0, 0);
            break;
            case (54):
            levelInfo.levelStart(25, 3, 10, 1, 2, 15, 3, 15, 0, 0);
            break;
            case (55):
            levelInfo.levelStart(25, 2, 4, 10, 6, 10, 0, 0, 0, 0);
            break;
            case (56):
            levelInfo.levelStart(25, 2, 12, 1, 0, 25, 0, 0, 0, 0);
            break;
            case (57):
            levelInfo.levelStart(25, 3, 8, 12, 5, 10, 6, 10, 0, 0);
            break;
            case (58):
            levelInfo.levelStart(25, 3, 11, 1, 0, 20, 3, 20, 0, 0);
            break;
            case (59):
            levelInfo.levelStart(25, 1, 8, 18, 0, 0, 0, 0, 0, 0);
            break;
            case (60):
            levelInfo.levelStart(25, 3, 8, 8, 1, 20, 2, 20, 0, 0);
            break;
            case (61):
            levelInfo.levelStart(25, 3, 8, 14, 4, 12, 6, 12, 0, 0);
            break;
            case (62):
            levelInfo.levelStart(25, 4, 0, 20, 1, 20, 2, 20, 3, 20);
            break;
            case (63):
            levelInfo.levelStart(25, 4, 4, 10, 5, 10, 6, 10, 7, 10);
            break;
            case (64):
            levelInfo.levelStart(25, 2, 0, 30, 3, 30, 0, 0, 0, 0);
            break;
            case (65):
            levelInfo.levelStart(25, 2, 8, 7, 3, 15, 0, 0, 0, 0);
            break;
            case (66):
            levelInfo.levelStart(25, 3, 8, 8, 5, 6, 6, 6, 0, 0);
            break;
            case (67):
            levelInfo.levelStart(25, 2, 8, 12, 7, 8, 0, 0, 0, 0);
            break;
            case (68):
            levelInfo.levelStart(25, 2, 10, 1, 8, 12, 0, 0, 0, 0);
            break;
            case (69):
            levelInfo.levelStart(25, 3, 8, 10, 0, 10, 1, 10, 0, 0);
            break;
            case (70):
            levelInfo.levelStart(25, 1, 8, 21, 0, 0, 0, 0, 0, 0);
            break;
            case (71):
            levelInfo.levelStart(25, 2, 8, 12, 3, 15, 0, 0, 0, 0);
            break;
            case (72):
            levelInfo.levelStart(25, 3, 8, 5, 4, 7, 5, 7, 0, 0);
            break;
            case (73):
            levelInfo.levelStart(25, 3, 8, 8, 2, 15, 3, 15, 0, 0);
            break;
            case (74):
            levelInfo.levelStart(25, 4, 8, 8, 4, 7, 6, 7, 7, 7);
            break;
            case (75):
            levelInfo.levelStart(25, 2, 8, 9, 3, 15, 0, 0, 0, 0);
            break;

            case (76):
            levelInfo.gameCompleted();
            break;

            default:
            break;
        }
        // Any value up to 76, including 0 or negatives from the default case, still marks the game
        // as started. When nextLevel calls this method, currentStars still holds the previous
        // level's result.
        if (level <= 76) {
            gameStarted = true;
            needRefresh = false;
            // Above level 5, each star object whose count was reached plays its Destroy animation
            // and is removed one second later; for example currentStars 3 removes star1 and star2.
            // Each check calls GameObject.Find, so objects named star1, star2 and star3 must exist
            // in the scene.
            if (level > 5) {
                if (currentStars >= 2 && GameObject.Find("star1").GetComponentInChildren<Animator>() != null) {
                    Animator anim = GameObject.Find("star1").GetComponentInChildren<Animator>();
                    anim.SetTrigger("Destroy");
                    Destroy(anim.gameObject, 1.0f);
                }

                if (currentStars >= 3 && GameObject.Find("star2").GetComponentInChildren<Animator>() != null) {
                    Animator anim = GameObject.Find("star2").GetComponentInChildren<Animator>();
                    anim.SetTrigger("Destroy");
                    Destroy(anim.gameObject, 1.0f);
                }

                if (currentStars >= 4 && GameObject.Find("star3").GetComponentInChildren<Animator>() != null) {
                    Animator anim = GameObject.Find("star3").GetComponentInChildren<Animator>();
                    anim.SetTrigger("Destroy");
                    Destroy(anim.gameObject, 1.0f);
                }
            }
            // Reset only after the star cleanup because the checks above read the old count.
            currentStars = 0;
        }

        // Refreshes the score display even for values that start no level.
        levelInfo.scoreGUI.updateScore();
    }

    /// <summary>
    /// Stops the music through the bgmManager on the object named BGM, then loads build index 2.
    /// </summary>
    public void toMainMenu() {
        bgmManager bgmScript = GameObject.Find("BGM").GetComponent<bgmManager>();
        bgmScript.bgmStop();
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Waits five seconds, then fires the fade triggers on the grid's sky and fade animators.
    /// </summary>
    public IEnumerator fadeBetweenLevels() {
        yield return new WaitForSeconds(5);
        gridScript.skyAnim.SetTrigger("fadeIn");
        gridScript.fadeSprite.SetTrigger("fadeInOut");
    }

    /// <summary>
    /// Shows the popup for the outcome, waits four seconds, hides it and resets its scale and the
    /// three star icons, then reopens it with the level text, the counted-up score and one star per
    /// point above 1, each star sound higher in pitch.
    /// </summary>
    public IEnumerator spawnPopup() {
        levelInfo.setPopup(levelInfo.levelWon);

        yield return new WaitForSeconds(4f);

        levelInfo.popup.gameObject.SetActive(false);
        levelInfo.popup.transform.localScale = new Vector3(1, 1, 1);

        for (int i = 0; i < 3; i++) {
            levelInfo.starsObjects[i].position = levelInfo.starsStartPositions[i].position;
            levelInfo.starsObjects[i].localScale = new Vector3(0, 0, 1);
        }

        levelInfo.popup.transform.localScale = new Vector3(0, 0, 1);
        // Set before the increment so the popup names the level just played.
        levelInfo.levelText.text = "Level " + level.ToString();

        if (levelInfo.levelWon) {
            level++;
        }

        // Winning level 75 moves the counter to 76, which is wrapped back to 1 here.
        if (level == 76) {
            level = 1;
        }

        // Runs alongside this coroutine, so the numbers begin counting while the popup scales in.
        StartCoroutine(fishScoreAnimation());
        levelInfo.popup.gameObject.SetActive(true);

        levelInfo.popup.transform.DOScale(new Vector3(1, 1, 1), 0.6f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(0.6f);

        // Ads are skipped when the "noads" key holds a nonzero value. Otherwise interstitialCount
        // goes 0, 1, 0, so the first popup only counts and the second shows an interstitial; the
        // counter persists across scenes with this object.
        if(!PlayerPrefs.HasKey("noads") || PlayerPrefs.GetInt("noads") == 0) {
            if (interstitialCount == 1) {
                FindObjectOfType<adManager>().ShowInterstitial();
                interstitialCount = 0;
            }
            else {
                interstitialCount += 1;
            }
        }

        // Each star starts five times larger, flies to its slot and shrinks to normal over half a
        // second, then the sound plays at pitch 1, 1.2 or 1.4 and the popup shakes; with
        // currentStars 2 only the first star appears.
        if (currentStars >= 2) {
            levelInfo.starsObjects[0].localScale = new Vector3(5, 5, 1);

            levelInfo.starsObjects[0].DOMove(levelInfo.starsPositions[0].position, 0.5f);
            levelInfo.starsObjects[0].DOScale(new Vector3(1, 1, 1), 0.5f);

            yield return new WaitForSeconds(0.5f);

            starAudio.pitch = 1f;
            starAudio.Play();

            levelInfo.popup.transform.DOShakePosition(0.3f, 10, 10, 90, false, true);
        }

        if (currentStars >= 3) {
            levelInfo.starsObjects[1].localScale = new Vector3(5, 5, 1);

            levelInfo.starsObjects[1].DOMove(levelInfo.starsPositions[1].position, 0.5f);
            levelInfo.starsObjects[1].DOScale(new Vector3(1, 1, 1), 0.5f);

            yield return new WaitForSeconds(0.5f);

            starAudio.pitch = 1.2f;
            starAudio.Play();

            levelInfo.popup.transform.DOShakePosition(0.3f, 10, 10, 90, false, true);
        }

        if (currentStars >= 4) {
            levelInfo.starsObjects[2].localScale = new Vector3(5, 5, 1);

            levelInfo.starsObjects[2].DOMove(levelInfo.starsPositions[2].position, 0.5f);
            levelInfo.starsObjects[2].DOScale(new Vector3(1, 1, 1), 0.5f);


            yield return new WaitForSeconds(0.5f);

            starAudio.pitch = 1.4f;
            starAudio.Play();

            levelInfo.popup.transform.DOShakePosition(0.3f, 10, 10, 90, false, true);
        }

    }

    /// <summary>
    /// Clears the four fish counts, shrinks the popup, fades, changes the sky, calls addPoints(0,
    /// 0) and loadLevel with the level spawnPopup already set. When level is 76 it instead shrinks
    /// the popup and calls levelInfo.toMainMenu.
    /// </summary>
    public IEnumerator nextLevel() {

        if (level != 76) {
            levelInfo.pinkCount = 0;
            levelInfo.redCount = 0;
            levelInfo.whiteCount = 0;
            levelInfo.yellowCount = 0;

            levelInfo.popup.transform.DOScale(new Vector3(0, 0, 1), 0.3f).SetEase(Ease.InBack);

            yield return new WaitForSeconds(1.0f);

            gridScript.fadeSprite.SetTrigger("fadeInOut");

            yield return new WaitForSeconds(1.0f);

            GameObject.Find("SkyContainer").GetComponent<skySpriteChange>().fadeInOut();

            levelInfo.scoreGUI.addPoints(0, 0);

            loadLevel(level);

            levelInfo.deactivateTime = 3;
        }
        else {
            levelInfo.pinkCount = 0;
            levelInfo.redCount = 0;
            levelInfo.whiteCount = 0;
            levelInfo.yellowCount = 0;

            levelInfo.popup.transform.DOScale(new Vector3(0, 0, 1), 0.3f);
            yield return new WaitForSeconds(1.0f);
            levelInfo.toMainMenu();
        }
    }

    /// <summary>
    /// Counts the popup numbers up from 0: the score over one second, then the pink, white, red and
    /// yellow counts over half a second each, playing a tick every 0.05 seconds. Each exact value
    /// is set after its loop because the loop can stop short of full progress.
    /// </summary>
    public IEnumerator fishScoreAnimation() {
        levelInfo.scoreText.text = "0";
        levelInfo.pinkCountText.text = "0";
        levelInfo.whiteCountText.text = "0";
        levelInfo.redCountText.text = "0";
        levelInfo.yellowCountText.text = "0";

        // startTime is taken before the half-second wait, so the score loop begins with progress
        // near 0.5 and covers only its last half second.
        float startTime = Time.time;
        float progress = 0;

        yield return new WaitForSeconds(0.5f);

        while (Time.time - startTime <= 1f) {
            progress = (Time.time - startTime);
            // Truncated to a multiple of 100: a score of 2350 at progress 0.5 gives 11.75, cut to
            // 11, shown as 1100.
            levelInfo.scoreText.text = ((int)((levelInfo.scoreGUI.score) * progress / 100) * 100).ToString();
            myAudio.Play();
            yield return new WaitForSeconds(0.05f);
        }

        levelInfo.scoreText.text = (levelInfo.scoreGUI.score).ToString();
        yield return new WaitForSeconds(0.1f);

        startTime = Time.time;

        while (Time.time - startTime <= 0.5f) {
            progress = (Time.time - startTime);
            // Doubling progress spreads each count over half a second: 10 pink fish at progress
            // 0.25 show as 5.
            levelInfo.pinkCountText.text = ((int)((levelInfo.pinkCount) * progress * 2)).ToString();
            myAudio.Play();
            yield return new WaitForSeconds(0.05f);
        }

        levelInfo.pinkCountText.text = (levelInfo.pinkCount).ToString();
        yield return new WaitForSeconds(0.1f);

        startTime = Time.time;

        while (Time.time - startTime <= 0.5f) {
            progress = (Time.time - startTime);
            levelInfo.whiteCountText.text = ((int)((levelInfo.whiteCount) * progress * 2)).ToString();
            myAudio.Play();
            yield return new WaitForSeconds(0.05f);
        }

        levelInfo.whiteCountText.text = (levelInfo.whiteCount).ToString();
        yield return new WaitForSeconds(0.1f);

        startTime = Time.time;

        while (Time.time - startTime <= 0.5f) {
            progress = (Time.time - startTime);
            levelInfo.redCountText.text = ((int)((levelInfo.redCount) * progress * 2)).ToString();
            myAudio.Play();
            yield return new WaitForSeconds(0.05f);
        }

        levelInfo.redCountText.text = (levelInfo.redCount).ToString();
        yield return new WaitForSeconds(0.1f);


        startTime = Time.time;

        while (Time.time - startTime <= 0.5f) {
            progress = (Time.time - startTime);
            levelInfo.yellowCountText.text = ((int)((levelInfo.yellowCount) * progress * 2)).ToString();
            myAudio.Play();
            yield return new WaitForSeconds(0.05f);
        }

        levelInfo.yellowCountText.text = (levelInfo.yellowCount).ToString();
    }

    /// <summary>
    /// Loads the scene at the given build index in place of the current one.
    /// </summary>
    public void loadAnyScene(int index) {
        SceneManager.LoadScene(index);
    }

    public static bool canLoadLevel = true;
}
