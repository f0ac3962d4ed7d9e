// Small working replacement for iTween's path component: a named list of nodes, found by name while live.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();
	static readonly List<iTweenPath> live = new List<iTweenPath>();

	void OnEnable() { live.Add(this); }
	void OnDisable() { live.Remove(this); }

	public static Vector3[] GetPath(string requestedName)
	{
		live.RemoveAll(p => p == null);
		foreach (iTweenPath p in live)
			if (string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
		Debug.Log("iTweenPath: no path named " + requestedName);
		return null;
	}
}
