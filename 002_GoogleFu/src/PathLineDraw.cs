/*
 * Each frame, redraws the Pathfinding component's Path points on this object's LineRenderer, and
 * clears it when the path is empty.
 */
using UnityEngine;

public class PathLineDraw : MonoBehaviour {
		
		private LineRenderer lineRenderer;
		private Pathfinding path;
		
		void Start () {
			lineRenderer = gameObject.GetComponent<LineRenderer>();
			path = GetComponent<Pathfinding>();
		}
		
		void Update () {
			DrawPath();
		}
		
		private void DrawPath () {
			if (path.Path.Count > 0) {
				lineRenderer.SetVertexCount(path.Path.Count);
				for (int i = 0; i < path.Path.Count; i++) {
					// Lifts each vertex one unit above its path point.
					lineRenderer.SetPosition(i, path.Path[i] + Vector3.up);
				}
			} else {
				lineRenderer.SetVertexCount(0);
			}
		}
	}
