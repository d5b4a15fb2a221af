using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pauseButton : MonoBehaviour {
    
    public GameObject menu;
    public GameObject fadePanel;

    public bool clicked = false;

    /// <summary>
    /// Escape toggles the pause menu the same way the on-screen button does.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            closeWindow();
        }
    }

    public void toMainMenu()
    {
        // Restores normal time first, because pausing sets timeScale to 0 and that would carry
        // over into the next scene.
        Time.timeScale = 1;

        bgmManager temp = GameObject.Find("BGM").GetComponent<bgmManager>();
        levelManager testScript = GameObject.Find("levelManager").GetComponent<levelManager>();
        testScript.isTutorial = false;     // Set the tutotial boolean to false when we run for real
        temp.bgmStop();              // Stop the gameplay music
        // LoadScene finishes at the next frame, so the Grid found just below is still the current
        // scene's.
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
        grid temp2 = GameObject.Find("Grid").GetComponent<grid>();
        temp2.gameStarted = false;
    }

    public void toMainMenuAnim()
    {
        StartCoroutine(toMainMenuAnimation());
    }

    IEnumerator toMainMenuAnimation()
    {
        Time.timeScale = 1;

        levelManager testScript = GameObject.Find("levelManager").GetComponent<levelManager>();
        testScript.isTutorial = false;     // Set the tutotial boolean to false when we run for real
        grid temp2 = GameObject.Find("Grid").GetComponent<grid>();
        temp2.gameStarted = false;
        // Loads in the background but holds activation until the fade and the waits are done.
        AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(2);
        async.allowSceneActivation = false;

        fadePanel.SetActive(true);
        fadePanel.GetComponent<Animator>().SetTrigger("fadeIn");

        // With activation held, progress stops at 0.9, so this loop ends once loading is ready.
        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.5f);
        }

        // Extra pause so the fade-in can play before the scene switches.
        yield return new WaitForSeconds(4f);

        bgmManager temp = GameObject.Find("BGM").GetComponent<bgmManager>();
        temp.bgmPlay();

        async.allowSceneActivation = true;
    }

    /// <summary>
    /// Pausing only works while the game has started. A pause sets timeScale to 0 and a resume sets
    /// it back to 1.
    /// </summary>
    public void closeWindow()
    {
        grid temp = GameObject.Find("Grid").GetComponent<grid>();
        if (temp.gameStarted)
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
