// Stand-in for the Unity engine (host): Camera - perspective/orthographic projection between screen, viewport and world, render callbacks.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		const float Near = 0.3f;
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public int cullingMask = -1;

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public static Camera[] allCameras { get { return Engine.All<Camera>().Where(c => c.enabled).ToArray(); } }

		/// <summary>
		/// The aspect always comes from the whole screen, unlike Unity's Camera, which uses its own
		/// aspect and viewport rect.
		/// </summary>
		static float Aspect { get { return (float)Screen.width / Screen.height; } }

		// Half height of the view at depth z.
		float Half(float z) { return orthographic ? orthographicSize : z * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var t = transform;
			float h = Half(position.z);
			return t.position + t.right * ((position.x * 2 - 1) * h * Aspect) + t.up * ((position.y * 2 - 1) * h) + t.forward * position.z;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z)); }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var o = ScreenToWorldPoint(new Vector3(position.x, position.y, Near));
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var t = transform;
			var d = position - t.position;
			float z = Vector3.Dot(d, t.forward), h = Half(z);
			return new Vector3(Vector3.Dot(d, t.right) / (h * Aspect) * 0.5f + 0.5f, Vector3.Dot(d, t.up) / h * 0.5f + 0.5f, z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		internal static void Render()
		{
			foreach (var c in allCameras)
			{
				// OnPreRender and OnPostRender are sent one right after the other, with nothing
				// drawn in between.
				c.gameObject.SendMessage("OnPreRender", SendMessageOptions.DontRequireReceiver);
				c.gameObject.SendMessage("OnPostRender", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
