/*
 * Drives one level-select button. On Awake it finds the levelManager and shows its level number,
 * and if the level is unlocked it sets the background sprite and lit stars from
 * levelManager.levelStars. Clicking calls loadLevel, which records the level on the manager and
 * starts LoadingLevel. LoadingLevel preloads scene 3 behind a fade and activates it once loading
 * finishes and a fixed delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelButton : MonoBehaviour
{
    public int levelIndex;
    public levelManager manager;
    public Image star1;
    public Image star2;
    public Image star3;
    public int stars;
    public bool mapRefreshed = false;
    public bool refreshed = false;
    public Text[] text;
    public GameObject loading;
    public GameObject fadePanel;
    /// <summary>
    /// Copied from the manager once in Awake, so the unlock check in mapRefresh uses that snapshot.
    /// </summary>
    private int maxLevel;

    void Awake()
    {
        manager = GameObject.Find("levelManager").GetComponent<levelManager>();
        text = GetComponentsInChildren<Text>();
        // The search includes this object, so the first Text found gets the number; mapRefresh
        // writes it again on the Button child's text.
        text[0].text = levelIndex.ToString();
        maxLevel = manager.maxLevel;
        mapRefresh();
    }

    public void loadLevel()
    {
        // Static flag shared by every button; LoadingLevel clears it until scene activation, so
        // clicks on any button are ignored meanwhile.
        if (levelManager.canLoadLevel)
        {
            manager.level = levelIndex;
            GetComponent<Animation>().Play();
            StartCoroutine(LoadingLevel());
        }
    }

    public void updateProgress(int stars)
    {
        // Stored counts are offset by one: 2 lights star1, 3 lights two stars, 4 lights all three,
        // while 1 still counts as completed with no star lit. Other values change nothing, and
        // stars are only ever switched on here.
        if(stars == 2)
        {
            star1.sprite = manager.star;
        }
        if (stars == 3)
        {
            star1.sprite = manager.star;
            star2.sprite = manager.star;
        }
        if (stars == 4)
        {
            star1.sprite = manager.star;
            star2.sprite = manager.star;
            star3.sprite = manager.star;
        }
    }

    void mapRefresh()
    {
        // Levels above maxLevel are left exactly as the prefab sets them up.
        if (levelIndex <= maxLevel)
        {
            Image buttonBG = transform.Find("Button").GetComponent<Image>();
            Button button = transform.Find("Button").GetComponent<Button>();
            Text buttonText = button.GetComponentInChildren<Text>();
            buttonText.text = levelIndex.ToString();
            star1 = transform.Find("star1").GetComponent<Image>();
            star2 = transform.Find("star2").GetComponent<Image>();
            star3 = transform.Find("star3").GetComponent<Image>();


            // levelStars is indexed directly by levelIndex, so it needs an entry for every
            // unlocked button's index.
            if (manager.levelStars[levelIndex] > 0)
            {
                buttonBG.sprite = manager.completedLevel;
                updateProgress(manager.levelStars[levelIndex]);
            }
            else
            {
                buttonBG.sprite = manager.openLevel;
            }
            button.interactable = true;
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(true);
            star3.gameObject.SetActive(true);
        }
        else
        {

        }
    }

    IEnumerator loadScene()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);
    }

    IEnumerator LoadingLevel()
    {
        levelManager.canLoadLevel = false;
        AsyncOperation async;
        async = SceneManager.LoadSceneAsync(3);
        // With activation held off, the reported progress stops at 0.9 once loading is done, so
        // the loop polls every half second until then.
        async.allowSceneActivation = false;
        fadePanel = GameObject.Find("levelSelect").GetComponent<levelPanel>().fadePanel;
        fadePanel.SetActive(true);
        fadePanel.GetComponent<Animator>().SetTrigger("fadeIn");
        while (async.progress < 0.9f)
        {
            yield return new WaitForSeconds(0.5f);
        }
        // The fade then runs at least four more seconds; canLoadLevel is restored only after
        // activation has been allowed.
        yield return new WaitForSeconds(4f);
        bgmManager bgm = GameObject.Find("BGM").GetComponent<bgmManager>();
        bgm.bgmPlay();
        async.allowSceneActivation = true;
        levelManager.canLoadLevel = true;
    }
}
