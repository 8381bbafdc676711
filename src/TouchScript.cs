/*
 * Turns drag events into kite movement. Beginning a drag starts the round and shows the score.
 * Each drag sends the world-space pointer delta to the kite's MoveKite, scaled by scaleFactor on x
 * and by scaleFactor times screenFactor on y.
 */
using UnityEngine;

public class TouchScript : MonoBehaviour
{
    public GameObject kite, score;

    private Vector3 lastPosition;
    private Vector3 deltaPosition = Vector3.zero;

    public void BeginDrag()
    {
        lastPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        GameScenarioScript.isStarted = true;
        score.SetActive(true);
    }

    public void Drag()
    {
        // After a hit, drags are ignored and the kite gets no more moves.
        if (!GameScenarioScript.isGoing)
            return;
        deltaPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition) - lastPosition;
        lastPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        deltaPosition.y *= GameScenarioScript.scaleFactor * GameScenarioScript.screenFactor;
        deltaPosition.x *= GameScenarioScript.scaleFactor;
        kite.SendMessage("MoveKite", deltaPosition);
    }
}
