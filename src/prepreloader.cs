using UnityEngine;

public class prepreloader : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // The first scene only passes straight on to scene 1.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
