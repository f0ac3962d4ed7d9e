using UnityEngine;

/// <summary>
/// The ranged enemy's magic ball: flies straight along direction and damages the hero or the base
/// camp it hits.
/// </summary>
public class MagicBall : MonoBehaviour
{
	public int damage = 20;
	public Vector3 direction;
	public float speed = 15.0f;
	public float lifeTime = 5.0f;

	void Start () {
		direction.y = 0;
		direction.Normalize();
		Invoke("InvokeDestroy", lifeTime);
	}

	void Update () {
		transform.position += direction * speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider col) {
		Hit(col.gameObject);
	}

	void OnCollisionEnter(Collision collision) {
		Hit(collision.gameObject);
	}

	// Only the hero and the base camp stop the ball; other enemies and the ground let it pass.
	void Hit(GameObject ob) {
		if (ob.CompareTag("Player")) {
			ob.GetComponent<Player>().Damage(damage);
		} else if (ob.CompareTag("Basecamp")) {
			ob.GetComponent<BaseCamp>().Damage(damage);
		} else {
			return;
		}
		Destroy(gameObject);
	}

	void InvokeDestroy() {
		Destroy(gameObject);
	}
}
