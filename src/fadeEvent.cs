/*
 * Fades secondImage in or out in alpha steps of 0.15 every 0.01 s of real time, so it also runs
 * when Time.timeScale is 0. The colour is thisImage's with alpha zeroed in Start, and the last
 * applied alpha becomes the next run's start. Fading in from 0 applies 0, 0.15, up to 0.75, and
 * stops before 0.90.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fadeEvent : MonoBehaviour {
    public Image thisImage;
    public Image secondImage;
    private Color color;
	// Use this for initialization
	void Start () {
        color = thisImage.color;
        color.a = 0f;
	}

    public void changeAlpha()
    {
    }

    IEnumerator changeAlphaAgain()
    {
        yield return new WaitForSeconds(2f);
        thisImage.color = color;
        transform.gameObject.SetActive(true);
    }

    //use half alpha on hud elements
    public void halfFade(bool fade)
    {
        StartCoroutine(halfFadeEnum(fade));
    }

    IEnumerator halfFadeEnum(bool fade)
    {
        float alpha = color.a;
        if (fade)
        {
            while(alpha < 0.82f)
            {
                color.a = alpha;
                secondImage.color = color;
                alpha += 0.15f;
                yield return new WaitForSecondsRealtime(0.01f);
            }
        }

        else {
            while (alpha >= 0f)
            {
                color.a = alpha;
                secondImage.color = color;
                alpha -= 0.15f;
                yield return new WaitForSecondsRealtime(0.01f);
            }
        }
    }
}
