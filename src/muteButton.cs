/*
 * Toggles the mute of the audio source on the object named BGM and swaps this object's Image
 * sprite to match: muteOn while muted, muteOff otherwise. The mute field holds the current state.
 */
using UnityEngine;
using UnityEngine.UI;

public class muteButton : MonoBehaviour {
    public Sprite muteOn;
    public Sprite muteOff;
    public AudioSource music;

    public bool mute;

    Image currentSprite;

    // Use this for initialization
    void Start () {
        currentSprite = GetComponent<Image>();
        music = GameObject.Find("BGM").GetComponent<AudioSource>();
    }

    public void myFunction()
    {
        if (mute)
        {
            music.mute = false;
            currentSprite.sprite = muteOff;
            mute = false;
        }
        else
        {
            music.mute = true;
            currentSprite.sprite = muteOn;
            mute = true;
        }
    }

}
