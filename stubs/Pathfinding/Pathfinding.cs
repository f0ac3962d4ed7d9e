// Small working replacement for the grid pathfinding plug-in's path component: Path holds the world points of the last FindPath.
using System.Collections.Generic;
using UnityEngine;

public class Pathfinding : MonoBehaviour
{
	public List<Vector3> Path = new List<Vector3>();

	public void FindPath(Vector3 startPosition, Vector3 endPosition)
	{
		List<Vector3> pts = Pathfinder.instance != null ? Pathfinder.instance.Search(startPosition, endPosition) : null;
		Path.Clear();
		Path.AddRange(pts ?? new List<Vector3> { startPosition, endPosition });
	}
}
