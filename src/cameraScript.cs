/*
 * Plays the main camera's AudioSource and shakes the object named container for 1.5 s with a
 * DOTween position shake; the coroutine ends after one frame while the tween runs on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class cameraScript : MonoBehaviour 
{
    public float duration;
    public float magnitude;
    public Canvas canvas;
	// Use this for initialization
	void Start () {
		
	}
	
	public void shakeCamera()
    {
        StartCoroutine(Shake());
    }
    IEnumerator Shake()
    {   
        GameObject container = GameObject.Find("container");
        AudioSource explosion = Camera.main.GetComponent<AudioSource>();
        explosion.Play();
        container.transform.DOShakePosition(1.5f, 50, 100, 90, false, true);
        yield return new WaitForEndOfFrame();
    }
}
