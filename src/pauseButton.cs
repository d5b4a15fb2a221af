/*
 * Handles the pause menu and the return to the main menu. While the grid's game is started,
 * closeWindow toggles the menu, the half fade and the time scale, and Escape calls it too.
 * toMainMenu loads scene 2 at once. toMainMenuAnimation loads it in the background behind a fade
 * and activates it only when the load is ready and another 4 seconds have passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pauseButton : MonoBehaviour {
    
    public GameObject menu;
    public GameObject fadePanel;

    /// <summary>
    /// True while the pause menu is shown; closeWindow flips it.
    /// </summary>
    public bool clicked = false;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            closeWindow();
        }
    }

    public void toMainMenu()
    {
        // Restores normal time, since opening the menu sets it to 0.
        Time.timeScale = 1;

        bgmManager bgm = GameObject.Find("BGM").GetComponent<bgmManager>();
        levelManager manager = GameObject.Find("levelManager").GetComponent<levelManager>();
        manager.isTutorial = false;     // Set the tutorial boolean to false when we run for real
        bgm.bgmStop();              // Stop the gameplay music
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        grid gridScript = GameObject.Find("Grid").GetComponent<grid>();
        gridScript.gameStarted = false;
    }

    public void toMainMenuAnim()
    {
        StartCoroutine(toMainMenuAnimation());
    }

    IEnumerator toMainMenuAnimation()
    {
        Time.timeScale = 1;

        levelManager manager = GameObject.Find("levelManager").GetComponent<levelManager>();
        manager.isTutorial = false;     // Set the tutorial boolean to false when we run for real
        grid gridScript = GameObject.Find("Grid").GetComponent<grid>();
        gridScript.gameStarted = false;
        AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(2);
        // Holding activation lets the fade play over the current scene. Unity reports progress up
        // to 0.9 while activation is held, and the loop below waits for that value.
        async.allowSceneActivation = false;

        fadePanel.SetActive(true);
        fadePanel.GetComponent<Animator>().SetTrigger("fadeIn");

        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.5f);
        }

        yield return new WaitForSeconds(4f);

        bgmManager bgm = GameObject.Find("BGM").GetComponent<bgmManager>();
        bgm.bgmPlay();

        async.allowSceneActivation = true;
    }

    public void closeWindow()
    {
        grid gridScript = GameObject.Find("Grid").GetComponent<grid>();
        // Does nothing before the game has started, so Escape has no effect until then.
        if (gridScript.gameStarted)
        {
            fadeEvent fader = GameObject.Find("fadeSprite").GetComponent<fadeEvent>();
            if (clicked)
            {
                fader.halfFade(false);
                menu.SetActive(false);
                clicked = false;
                Time.timeScale = 1;
            }
            else
            {


                fader.halfFade(true);
   
                menu.SetActive(true);
                clicked = true;
                Time.timeScale = 0;

            }
        }
    }
}
