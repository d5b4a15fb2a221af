using UnityEngine;

/// <summary>
/// Attached to the hippo position.
/// </summary>
public class fishPosition : MonoBehaviour {
    //just reset spike sprite on hippo position
    void removeSpikes()
    {
        // Child 1 holds the spike sprite.
        transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = null;
    }
}
