using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Holds the music and sound sliders and exposes their start values statically.
/// </summary>
public class settingsPanel : MonoBehaviour {

    [SerializeField]
    public GameObject musicSlider;
    public GameObject soundSlider;

    public static float musicVolume;
    public static float soundVolume;

    // Use this for initialization
    void Start () {
        // The volumes are read once at start from the sliders; musicChange keeps the music's copy
        // up to date.
        musicVolume = musicSlider.GetComponent<Slider>().value;
        soundVolume = soundSlider.GetComponent<Slider>().value;
    }
	
	// Update is called once per frame
	void Update () {
        
	}
    public void musicChange() {
        musicVolume = musicSlider.GetComponent<Slider>().value;
        GameObject.Find("BGM").GetComponent<AudioSource>().volume = musicVolume;
    }

    public void soundChange() {
        
    }
}
