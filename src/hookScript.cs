using UnityEngine;

public class hookScript : MonoBehaviour {
    public Transform rodEnd;
    public float angle;
    public Vector3 position;
    public Vector3 targetDir;
    // Update is called once per frame
    void Update() {
        // Points from the rod end toward this object, in world space.
        targetDir = gameObject.transform.position - rodEnd.position;
        // Unsigned degrees, 0 to 180, from this object's up axis.
        angle = Vector3.Angle(targetDir, transform.up);
        }
    }
