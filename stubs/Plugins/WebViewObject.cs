// Stand-in for the web view plug-in: keeps the URL and visibility and logs them with the margins instead of showing a browser.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public bool visible;

	public void Init(Action<string> cb) { Debug.Log("WebView: init"); }
	public void LoadURL(string url) { this.url = url; Debug.Log("WebView: load " + url); }
	public void SetMargins(int left, int top, int right, int bottom) { Debug.Log("WebView: margins " + left + "," + top + "," + right + "," + bottom); }
	public void SetVisibility(bool v) { visible = v; Debug.Log("WebView: " + (v ? "showing " + url : "hidden")); }
}
