/*
 * On start, finds the level manager and the sky image by name. Only in the scene at build index 2,
 * and only with a manager present, it copies the manager's nextSprite and passes it to
 * props.spawnProps.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class skySpriteChange : MonoBehaviour {

    public Sprite[] skySprites;
    public int nextSprite;
    public Image sky;
	public levelManager manager;
    public BGProps props;

	// Use this for initialization
	void Start () {
        manager = GameObject.Find("levelManager").GetComponent<levelManager>();
        sky = GameObject.Find("SkyContainer").GetComponent<Image>();

        if (SceneManager.GetActiveScene().buildIndex == 2 && manager != null) {
			nextSprite = manager.nextSprite;
			fadeInOut ();
		}
	}

	public void fadeInOut() {
		props.spawnProps (nextSprite);
	}

}
