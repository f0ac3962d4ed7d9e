// Stand-in for the Unity engine (host): Debug, writing through Engine.Log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Engine.Log(Text(message)); }
		public static void LogWarning(object message) { Engine.Log("[Warning] " + Text(message)); }
		public static void LogError(object message) { Engine.Log("[Error] " + Text(message)); }
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }
	}
}
