/*
 * Provides two public methods, each of which hides one assigned object: the cube or the blink
 * object.
 */
using UnityEngine;

public class randomEvents : MonoBehaviour {

    public GameObject cube;
    public GameObject blink;
	// Use this for initialization
	void Start () {
		
	}

    public void deactivate()
    {
        cube.SetActive(false);
    }

    public void deactivateBlink()
    {
        blink.SetActive(false);
    }
}
