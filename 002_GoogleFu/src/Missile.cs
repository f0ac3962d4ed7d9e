using UnityEngine;

public class Missile : MonoBehaviour
{
	public int atk = 20;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision){

		if(collision.gameObject.CompareTag("Player")){
			collision.gameObject.GetComponent<Player>().Damage(atk);
		}else if(collision.gameObject.CompareTag("Basecamp")){
			collision.gameObject.GetComponent<BaseCamp>().Damage(atk);
		}
		
		// Removed after any collision, whether or not it hit the player or base camp.
		Destroy(this.gameObject);
	}
}
