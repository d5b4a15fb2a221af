/*
 * Joins five leaf transforms into a chain: the LineRenderers on leaves two to five each run from
 * their own leaf to the one above it, with every point shifted one unit along z by offset. The
 * enter flag flips every frame, so the lines are refreshed only on alternate frames (the first,
 * third, fifth and so on) and keep their last positions in between.
 */
using UnityEngine;
using DG.Tweening;

public class seaweedScript : MonoBehaviour {
    public Transform firstLeaf;
    public Transform secondLeaf;
    public Transform thirdLeaf;
    public Transform fourthLeaf;
    public Transform fifthLeaf;

    LineRenderer second;
    LineRenderer third;
    LineRenderer fourth;
    LineRenderer fifth;

    Vector3 offset;

    private bool enter = true;
	// Use this for initialization
	void Start () {
        offset = Vector3.forward;
        // Each renderer needs at least two positions, since indices 0 and 1 are set.
        second = secondLeaf.GetComponent<LineRenderer>();
        third = thirdLeaf.GetComponent<LineRenderer>();
        fourth = fourthLeaf.GetComponent<LineRenderer>();
        fifth = fifthLeaf.GetComponent<LineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        if (enter)
        {
            second.SetPosition(0, secondLeaf.position + offset);
            second.SetPosition(1, firstLeaf.position + offset);

            third.SetPosition(0, thirdLeaf.position + offset);
            third.SetPosition(1, secondLeaf.position + offset);

            fourth.SetPosition(0, fourthLeaf.position + offset);
            fourth.SetPosition(1, thirdLeaf.position + offset);

            fifth.SetPosition(0, fifthLeaf.position + offset);
            fifth.SetPosition(1, fourthLeaf.position + offset);

            enter = !enter;
        }
        else
        {
            enter = !enter;
        }
    }
}
