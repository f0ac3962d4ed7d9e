// Stand-in for the Unity engine (host): Terrain - a flat surface at the transform's height plus a host-set height.
namespace UnityEngine
{
	public class Terrain : Behaviour
	{
		// Host: surface height above the transform, and the extent in x and z from the transform corner.
		public float height;
		public Vector3 size = new Vector3(1000, 0, 1000);

		public float SampleHeight(Vector3 worldPosition) { return transform.position.y + height; }
	}
}
