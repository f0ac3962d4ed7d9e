// Small working replacement for NGUI: UICamera, the event camera, with the host's touch calls (tap, drag, slider) and the screen listing.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	internal static readonly List<UICamera> list = new List<UICamera>();
	static readonly List<MonoBehaviour> shown = new List<MonoBehaviour>();
	internal static GameObject dragged, hovered;

	protected void OnEnable() { list.Add(this); }
	protected void OnDisable() { list.Remove(this); }
	internal static void Show(MonoBehaviour m) { if (!shown.Contains(m)) shown.Add(m); }
	internal static void Hide(MonoBehaviour m) { shown.Remove(m); }

	// A touch reaches an active object whose collider, if it has one, is enabled.
	static bool Reachable(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		Collider c = go.collider;
		return c == null || c.enabled;
	}
	static void Send(GameObject go, string msg, object arg)
	{
		if (go == null) return;
		if (arg == null) go.SendMessage(msg, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(msg, arg, SendMessageOptions.DontRequireReceiver);
	}

	public static bool Tap(GameObject go)
	{
		if (!Reachable(go)) return false;
		Send(go, "OnPress", true);
		Send(go, "OnPress", false);
		Send(go, "OnClick", null);
		return true;
	}
	// Drags item onto surface: a drag-drop item is dropped there; other items under a scroll view scroll it by the
	// distance between the two and the centring child (if any) recentres.
	public static bool Drag(GameObject item, GameObject surface)
	{
		if (!Reachable(item)) return false;
		if (!Reachable(surface)) surface = null;
		Vector3 from = item.transform.position, to = surface != null ? surface.transform.position : from;
		Send(item, "OnPress", true);
		dragged = item;
		hovered = surface;
		Send(item, "OnDragStart", null);
		GameObject d = dragged;
		Send(d, "OnDrag", new Vector2(to.x - from.x, to.y - from.y));
		if (item.GetComponent<UIDragDropItem>() == null) Scroll(item, from, to);
		if (surface != null && d != null) Send(surface, "OnDrop", d);
		Send(d, "OnDragEnd", null);
		Send(item, "OnPress", false);
		dragged = hovered = null;
		return true;
	}
	static void Scroll(GameObject item, Vector3 from, Vector3 to)
	{
		UIScrollView sv = UIScrollView.Find(item.transform);
		if (sv == null) return;
		Transform p = sv.transform.parent;
		Vector3 rel = p != null ? p.InverseTransformPoint(to) - p.InverseTransformPoint(from) : to - from;
		if (sv.movement == UIScrollView.Movement.Horizontal) rel.y = 0f;
		else if (sv.movement == UIScrollView.Movement.Vertical) rel.x = 0f;
		rel.z = 0f;
		sv.MoveRelative(rel);
		foreach (UICenterOnChild c in sv.GetComponentsInChildren<UICenterOnChild>()) c.Recenter();
	}
	public static bool SetSlider(GameObject go, float value)
	{
		UIProgressBar s = Reachable(go) ? go.GetComponent<UIProgressBar>() : null;
		if (s == null) return false;
		s.value = value;
		return true;
	}

	// One line per active, enabled widget, progress bar and toggle: path, kind, then text/sprite/value.
	public static IEnumerable<string> DescribeScreen()
	{
		shown.RemoveAll(m => m == null);
		List<string> lines = new List<string>();
		foreach (MonoBehaviour m in shown)
			if (m.enabled && m.gameObject.activeInHierarchy) lines.Add(Engine.PathOf(m.transform) + "  " + m.GetType().Name + Details(m));
		lines.Sort(string.CompareOrdinal);
		return lines;
	}
	static string F(float f) { return f.ToString("0.00", CultureInfo.InvariantCulture); }
	static string Details(MonoBehaviour m)
	{
		string s = "";
		UILabel l = m as UILabel;
		if (l != null) s += " \"" + (l.text ?? "").Replace("\n", "\\n") + "\"";
		UISprite sp = m as UISprite;
		if (sp != null) s += " sprite=" + sp.spriteName;
		UITexture tx = m as UITexture;
		if (tx != null) s += " texture=" + (tx.mainTexture != null ? tx.mainTexture.name : "none");
		UIBasicSprite bs = m as UIBasicSprite;
		if (bs != null && bs.fillAmount < 1f) s += " fill=" + F(bs.fillAmount);
		UIWidget w = m as UIWidget;
		if (w != null)
		{
			Color c = w.color;
			if (c.r != 1f || c.g != 1f || c.b != 1f) s += " color=" + F(c.r) + "," + F(c.g) + "," + F(c.b);
			if (c.a != 1f) s += " alpha=" + F(c.a);
		}
		UIProgressBar p = m as UIProgressBar;
		if (p != null) s += " value=" + F(p.value);
		UIToggle tg = m as UIToggle;
		if (tg != null) s += " value=" + (tg.value ? "on" : "off");
		return s;
	}

	// Sends a message to every object under the roots that hold live widgets (NGUI's UI roots).
	internal static void Broadcast(string msg)
	{
		List<Transform> roots = new List<Transform>();
		shown.RemoveAll(m => m == null);
		foreach (MonoBehaviour m in shown)
		{
			Transform t = m.transform;
			while (t.parent != null) t = t.parent;
			if (!roots.Contains(t)) roots.Add(t);
		}
		foreach (Transform r in roots) r.gameObject.BroadcastMessage(msg, SendMessageOptions.DontRequireReceiver);
	}
}
