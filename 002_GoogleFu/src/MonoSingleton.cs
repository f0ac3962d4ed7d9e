using UnityEngine;

/// <summary>
/// Scene singleton: instance is the one in the loaded scenes, else a new object. Extra instances stay.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	static T sInstance;
	bool bInit = false;

	public static T instance
	{
		get {
			if(sInstance == null)
			{
				sInstance = FindObjectOfType<T>();
				if(sInstance == null)
					sInstance = new GameObject(typeof(T).Name).AddComponent<T>();
				sInstance.CallInit();
			}
			return sInstance;
		}
	}

	void Awake()
	{
		if(sInstance == null)
			sInstance = this as T;
		CallInit();
	}

	// Init runs once per object, from Awake or from the first instance access, whichever comes first.
	void CallInit()
	{
		if(bInit)
			return;
		bInit = true;
		Init();
	}

	public virtual void Init()
	{
	}
}
