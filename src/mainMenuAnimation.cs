/*
 * Drives the main menu intro: Awake fades a black overlay out, and a scripted exchange shows two
 * speech panels in turn, each typing its line one character at a time. typingText and
 * mainmenuSpeech coordinate through the shared finishedTalking flag, and halfway through, the
 * exchange pauses until mooreyAppeared is set by moorey.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class mainMenuAnimation : MonoBehaviour {
    public Image fadeSprite;

    public Transform Savvapanel;
    public Transform Angelapanel;
    public Text Savvatext;
    public Text Angelatext;

    public bool mooreyAppeared;

    public float letterDelay = 0.08f;

    /// <summary>
    /// Cleared by typingText when a line starts and set again when it finishes; mainmenuSpeech
    /// polls it every 0.1 seconds to know when to hide a panel.
    /// </summary>
    public bool finishedTalking = true;

    void Awake() {
        StartCoroutine(fadePanel());
    }

    public IEnumerator fadePanel() {
        // Starts at 250 and drops 5 per frame, reaching 0 after 50 frames; the start must stay a
        // multiple of 5 or the byte subtraction wraps around below 0 instead of ending at 0.
        byte alpha = 250;
        while (alpha > 0) {
            alpha -= 5;
            fadeSprite.color = new Color32(0, 0, 0, alpha);
            yield return new WaitForEndOfFrame();
        }
        fadeSprite.gameObject.SetActive(false);
    }

    public void startSpeech(int index) {
        StartCoroutine(mainmenuSpeech());
    }

    public void moorey() {
        mooreyAppeared = true;
    }

    /// <summary>
    /// StartCoroutine runs typingText up to its first yield before returning, so finishedTalking is
    /// already false when each wait loop below first checks it.
    /// </summary>
    public IEnumerator mainmenuSpeech() {
        string[] message = new string[20];

        message[0] = "~~~~~~~~~~~~ <3";
        message[1] = "~~~~~~~~~~~~~~~ :D";
        message[2] = "~~~~~~ >_<";
        message[3] = "~~~~~~~~~~~~~~~ D:<";


        yield return new WaitForSeconds(1f);

        Angelapanel.DOScale(new Vector3(0.002f, 0.002f, 1), 0.3f);
        StartCoroutine(typingText(message[0], 2f, false));
        while (!finishedTalking) {
            yield return new WaitForSeconds(0.1f);
        }
        Angelapanel.DOScale(new Vector3(0, 0, 1), 0.2f);
        yield return new WaitForSeconds(1f);
        Savvapanel.DOScale(new Vector3(0.003f, 0.003f, 1), 0.3f);
        StartCoroutine(typingText(message[1], 2f, true));
        while (!finishedTalking) {
            yield return new WaitForSeconds(0.1f);
        }
        Savvapanel.DOScale(new Vector3(0, 0, 1), 0.2f);
        yield return new WaitForSeconds(1f);

        // The exchange halts here until mooreyAppeared becomes true; it is cleared at the end so a
        // later run waits again.
        while (!mooreyAppeared) {
            yield return new WaitForSeconds(0.1f);
        }

        Angelapanel.DOScale(new Vector3(0.002f, 0.002f, 1), 0.3f);
        StartCoroutine(typingText(message[2], 2f, false));
        while (!finishedTalking) {
            yield return new WaitForSeconds(0.1f);
        }
        Angelapanel.DOScale(new Vector3(0, 0, 1), 0.2f);
        yield return new WaitForSeconds(1f);
        Savvapanel.DOScale(new Vector3(0.003f, 0.003f, 1), 0.3f);
        StartCoroutine(typingText(message[3], 2f, true));
        while (!finishedTalking) {
            yield return new WaitForSeconds(0.1f);
        }
        Savvapanel.DOScale(new Vector3(0, 0, 1), 0.2f);

        yield return new WaitForSeconds(1f);

        finishedTalking = true;

        mooreyAppeared = false;
    }

    /// <summary>
    /// With letterDelay 0.08, a 15-character line takes 1.2 seconds to type before the extra delay;
    /// the bool parameter picks which panel's text is written.
    /// </summary>
    public IEnumerator typingText(string message, float delay, bool Savva) {
        finishedTalking = false;

        if (Savva) {
            Savvatext.text = string.Empty;
            foreach (char letter in message.ToCharArray()) {
                Savvatext.text += letter;
                yield return new WaitForSeconds(letterDelay);
            }
        }
        else {
            Angelatext.text = string.Empty;
            foreach (char letter in message.ToCharArray()) {
                Angelatext.text += letter;
                yield return new WaitForSeconds(letterDelay);
            }
        }

        if (delay > 0) {
            yield return new WaitForSeconds(delay);
        }

        finishedTalking = true;
    }
}
