using UnityEngine;

namespace Moon
{
	public class Util
	{
		/// <summary>
		/// Easy Save "file?tag=name" path, e.g. ("skill.user", "upgrade_info") gives "skill.user?tag=upgrade_info".
		/// </summary>
		public static string MakeFileTag(string fileName, string tag)
		{
			return string.Format("{0}?tag={1}", fileName, tag);
		}

		public static float GetDistanceXZ(Vector3 a, Vector3 b)
		{
			a.y = b.y;
			return Vector3.Distance(a, b);
		}

		public static Vector3 GetDirectionXZ(Vector3 from, Vector3 to)
		{
			Vector3 dir = to - from;
			dir.y = 0;
			return dir.normalized;
		}

		/// <summary>
		/// Launch velocity that reaches end after lob seconds of flight: (end - start - g*t*t/2) / t.
		/// </summary>
		public static Vector3 GetTrajectoryVelocity(Vector3 start, Vector3 end, float lob, Vector3 gravity)
		{
			return (end - start - gravity * (0.5f * lob * lob)) / lob;
		}
	}
}
