/*
 * Runs a tabbed shop panel in which toggle i pairs with lines[i] and tabsContent[i]. onToggle
 * tints every underline with a 0.5 s colour tween and shows only the tabs whose toggle is on, then
 * slides the highlight to the button at the given index. Pressing Escape or calling
 * closeShopWindow hides the panel and brings the main menu back.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class shopScript : MonoBehaviour {

    public Toggle[] buttons;
    public Image[] lines;
    public GameObject[] tabsContent;

    public GameObject mainMenu;

    public levelManager levelManager;
    public Transform highlight;

    public Color normalColor;
    public Color pressedColor;

    public AudioSource audios;
    void Awake()
    {
        levelManager = GameObject.Find("levelManager").GetComponent<levelManager>();
        onToggle(0);
        audios.Play();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape)) closeShopWindow();
	}

    public void onToggle(int index)
    {
        // Tab visibility comes from the isOn states, not from index, and lines and tabsContent
        // need at least as many entries as buttons.
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            if (buttons[i].isOn)
            {
                lines[i].DOColor(pressedColor, 0.5f);
                tabsContent[i].SetActive(true);
            }
            else
            {
                lines[i].DOColor(normalColor, 0.5f);
                tabsContent[i].SetActive(false);
            }
        }
        moveHighlight(index);
    }

    private void moveHighlight(int index)
    {
        // OutBack overshoots slightly before settling on the button.
        highlight.DOMove(buttons[index].transform.position, 0.5f, false).SetEase(Ease.OutBack);
    }

    public void buyContent() {

    }

    public void closeShopWindow() {
        mainMenu.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
