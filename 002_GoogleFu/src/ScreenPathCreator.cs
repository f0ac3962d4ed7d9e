/*
 * Builds a three-point descending path at one horizontal viewport position: the top of the screen
 * at depth 5, 80% up at depth 10 and 30% up at depth 20. mainCam converts each point to world
 * space. The points go into both the attached iTweenPath's nodes and pathlist, which DailyItem
 * hands to its jump object.
 */
using UnityEngine;

public class ScreenPathCreator : MonoBehaviour {

    public Camera mainCam = null;

    public Vector3[] pathlist;
	// Use this for initialization
	void Start () {
	
	}
	
    /// <summary>
    /// screenX is a viewport coordinate, from 0 at the left edge to 1 at the right; for example,
    /// 0.5 puts every point on the screen's vertical centerline.
    /// </summary>
    public void SetPath( float screenX )
    {
        Debug.Log(screenX);
        pathlist = new Vector3[3];
        Debug.Log( mainCam.ViewportToWorldPoint(new Vector3(screenX, 0.3f, 20.0f)) );
        // Overwrites existing entries in nodes, so the iTweenPath must already hold at least three
        // nodes.
        GetComponent<iTweenPath>().nodes[0] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 1.0f, 5.0f));
        GetComponent<iTweenPath>().nodes[1] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 0.8f, 10));
        GetComponent<iTweenPath>().nodes[2] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 0.3f, 20));

        pathlist[0] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 1.0f, 5.0f));
        pathlist[1] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 0.8f, 10));
        pathlist[2] = mainCam.ViewportToWorldPoint(new Vector3(screenX, 0.3f, 20));
    }
}
