// Small working replacement for the grid pathfinding plug-in: a walkable grid on the XZ plane between two transforms, searched with A*.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Pathfinder : MonoBehaviour
{
	public static Pathfinder instance;
	public Transform mapStartTransform;
	public Transform mapEndTransform;
	const float cellSize = 1f;
	bool[,] blocked;
	float ox, oz;

	void Awake() { instance = this; }

	public void CreateMap()
	{
		Vector3 a = mapStartTransform.position, b = mapEndTransform.position;
		ox = Math.Min(a.x, b.x); oz = Math.Min(a.z, b.z);
		int w = (int)Math.Ceiling(Math.Abs(a.x - b.x) / cellSize) + 1, h = (int)Math.Ceiling(Math.Abs(a.z - b.z) / cellSize) + 1;
		blocked = new bool[w, h];
		int layer = LayerMask.NameToLayer("obstacle");
		foreach (Collider c in Physics.OverlapSphere(Vector3.zero, Mathf.Infinity))
		{
			if (c.isTrigger || !(c.gameObject.CompareTag("Obstacle") || c.gameObject.layer == layer)) continue;
			Bounds bb = c.bounds;
			for (int i = Math.Max(0, Lo(bb.min.x - ox)); i <= Math.Min(w - 1, Hi(bb.max.x - ox)); i++)
				for (int j = Math.Max(0, Lo(bb.min.z - oz)); j <= Math.Min(h - 1, Hi(bb.max.z - oz)); j++) blocked[i, j] = true;
		}
	}

	int Lo(float d) { return (int)Math.Ceiling(d / cellSize - 0.5f); }
	int Hi(float d) { return (int)Math.Floor(d / cellSize + 0.5f); }

	int Cell(Vector3 p)
	{
		int w = blocked.GetLength(0), h = blocked.GetLength(1);
		int i = Math.Max(0, Math.Min(w - 1, (int)Math.Round((p.x - ox) / cellSize)));
		int j = Math.Max(0, Math.Min(h - 1, (int)Math.Round((p.z - oz) / cellSize)));
		return j * w + i;
	}

	internal List<Vector3> Search(Vector3 start, Vector3 end)
	{
		if (blocked == null) return null;
		int w = blocked.GetLength(0), h = blocked.GetLength(1), s = Cell(start), e = Cell(end);
		var g = new Dictionary<int, float> { [s] = 0f };
		var came = new Dictionary<int, int>();
		var closed = new HashSet<int>();
		var open = new PriorityQueue<int, float>();
		Func<int, float> heur = n => (float)Math.Sqrt((n % w - e % w) * (n % w - e % w) + (n / w - e / w) * (n / w - e / w));
		open.Enqueue(s, heur(s));
		while (open.TryDequeue(out int c, out float _) && c != e)
		{
			if (!closed.Add(c)) continue;
			int cx = c % w, cz = c / w;
			for (int dx = -1; dx <= 1; dx++)
				for (int dz = -1; dz <= 1; dz++)
				{
					int nx = cx + dx, nz = cz + dz, n = nz * w + nx;
					if ((dx == 0 && dz == 0) || nx < 0 || nz < 0 || nx >= w || nz >= h || (blocked[nx, nz] && n != e)) continue;
					if (dx != 0 && dz != 0 && (blocked[nx, cz] || blocked[cx, nz])) continue;
					float ng = g[c] + (dx != 0 && dz != 0 ? 1.4142f : 1f);
					if (g.TryGetValue(n, out float og) && og <= ng) continue;
					g[n] = ng; came[n] = c; open.Enqueue(n, ng + heur(n));
				}
		}
		if (s != e && !came.ContainsKey(e)) return null;
		var cells = new List<int>();
		for (int c = e; c != s; c = came[c]) cells.Add(c);
		cells.Add(s);
		cells.Reverse();
		var pts = new List<Vector3> { start };
		for (int k = 2, from = 0; k < cells.Count; k++)
		{
			if (Clear(cells[from], cells[k], w)) continue;
			from = k - 1;
			pts.Add(new Vector3(ox + cells[from] % w * cellSize, start.y + (end.y - start.y) * from / (cells.Count - 1), oz + cells[from] / w * cellSize));
		}
		pts.Add(end);
		return pts;
	}

	bool Clear(int a, int b, int w)
	{
		float ax = a % w, az = a / w, dx = b % w - ax, dz = b / w - az;
		int n = (int)(Math.Sqrt(dx * dx + dz * dz) * 10) + 1;
		for (int k = 0; k <= n; k++)
			if (blocked[(int)Math.Round(ax + dx * k / n), (int)Math.Round(az + dz * k / n)]) return false;
		return true;
	}
}
