/*
 * Sets the firstStart preference to 1, waits half a second, then loads the scene at build index 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class preloader : MonoBehaviour {

    // Use this for initialization
    IEnumerator Start ()
    {
        PlayerPrefs.SetInt("firstStart", 1);
        yield return new WaitForSeconds(0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene(2);
    }
}
