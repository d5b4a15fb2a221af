/*
 * Draws a two-point fishing line each frame from the rod end to the bobber, after moving the
 * bobber. While fishHooked is false, holding the left mouse button drags the bobber toward the
 * cursor, but only while the cursor's world y lies strictly between the cached gridTop and
 * waterTop heights. Once fishHooked is true, the bobber is pulled toward fishPosition instead,
 * timed from castTime.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;

public class rodLine : MonoBehaviour {
    public Transform rodEnd;
    public Transform rodBobber;
    public Vector3 fishPosition;

    public Vector3 tempPosition;

    public bool fishHooked;
    public float castTime;
    public float clickTime;

    public Vector3 pos;
    public Vector3 mousePos;
    public Vector3 gridTop;
    public Vector3 waterTop;

    public RectTransform _gridTop;
    public RectTransform _waterTop;

    private LineRenderer _rodLine;

    // Use this for initialization

    private float tempDampness;

    void Start () {
        // The band limits are copied once from the UI rects, so moving those rects later does not
        // change them.
        gridTop = _gridTop.position;
        waterTop = _waterTop.position;

        _rodLine = GetComponent<LineRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
        pos = transform.position;

        _rodLine.SetPosition(0, rodEnd.position);
        rodEnd.eulerAngles = new Vector3(0, 0, 0);

        if (Input.GetMouseButtonDown(0))
        {
            clickTime = Time.time;

        }

        if (!fishHooked)
        {
            if (Input.GetMouseButton(0))
            {
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                if (mousePos.y > gridTop.y && mousePos.y < waterTop.y)
                {

                    // Lerp clamps its factor to 0..1. For example, 0.25 s after the click the
                    // factor is 0.5, which closes half the remaining gap this frame; from 0.5 s
                    // on, the bobber snaps straight to the cursor.
                    tempPosition = Vector3.Lerp(rodBobber.position, mousePos, (Time.time - clickTime) * 2);

                    rodBobber.position = new Vector3(
                        tempPosition.x, 
                        tempPosition.y, 
                        rodBobber.position.z);

                }
            }
        }
        else
        {
                
                tempPosition = Vector3.Lerp(rodBobber.position, fishPosition, (Time.time - castTime)*2);
                rodBobber.position = new Vector3(
                    tempPosition.x,
                    tempPosition.y, 
                    rodBobber.position.z);

            }

        // This is set after the move so the line ends at this frame's bobber position.
        _rodLine.SetPosition(1, rodBobber.position);
	}
}
