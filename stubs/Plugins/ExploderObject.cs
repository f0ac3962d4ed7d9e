// Stand-in for the mesh exploder plug-in: Crack and Explode log the objects tagged "Exploder" within Radius, Explode also hides them; the centroid comes from collider bounds.
using UnityEngine;

public class ExploderObject : MonoBehaviour
{
	public float Radius = 3f;
	public float Force = 30f;

	public void Crack() { Hide("cracked", false); }
	public void Explode() { Hide("exploded", true); }

	void Hide(string what, bool hide)
	{
		foreach (Collider c in Physics.OverlapSphere(transform.position, Radius))
		{
			if (!c.gameObject.CompareTag("Exploder")) continue;
			if (hide) c.gameObject.SetActive(false);
			Debug.Log("Exploder: " + what + " " + c.gameObject.name);
		}
	}
}

public static class ExploderUtils
{
	public static Vector3 GetCentroid(GameObject obj)
	{
		Collider[] cs = obj.GetComponentsInChildren<Collider>();
		if (cs.Length == 0) return obj.transform.position;
		Vector3 lo = cs[0].bounds.min, hi = cs[0].bounds.max;
		foreach (Collider c in cs) { lo = Vector3.Min(lo, c.bounds.min); hi = Vector3.Max(hi, c.bounds.max); }
		return (lo + hi) * 0.5f;
	}
}
