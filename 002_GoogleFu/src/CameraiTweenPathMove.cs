using UnityEngine;

// lobby (tile camera animation)
public class CameraiTweenPathMove : MonoBehaviour 
{
	/// <summary>
	/// Nothing in this class reads the path.
	/// </summary>
	public iTweenPath path;

	void Start()
	{
	}
	
	void Update()
	{
		
	}
}
