/*
 * Moves the map to local y -800 on Awake, keeping x and z.
 */
using UnityEngine;
using UnityEngine.UI;

public class mapAlign : MonoBehaviour {
    public Transform map;

    void Awake() {
        map.localPosition = new Vector3(map.localPosition.x, -800f, map.localPosition.z);
    }
}
