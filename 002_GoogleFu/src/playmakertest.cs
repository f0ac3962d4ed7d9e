using UnityEngine;

public class playmakertest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Test(Vector3 test){
		// Prints the passed vector to the Unity console.
		Debug.Log(test);
	}
}
