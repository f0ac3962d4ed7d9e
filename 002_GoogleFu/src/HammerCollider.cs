/*
 * Ties a weapon trail's emission to whether the hammer's box collider is enabled, and when an
 * enemy enters that trigger it knocks the enemy back and applies the player's normal weapon
 * attack.
 */
using UnityEngine;

public class HammerCollider : MonoBehaviour
{
	public Transform parent = null;
	private MeleeWeaponTrail trail = null;

	private BoxCollider boxcol = null;


	// Use this for initialization
	void Start () {
		boxcol = GetComponent<BoxCollider>();
		trail = GetComponent<MeleeWeaponTrail>();
	}
	
	// Update is called once per frame
	void Update () {

		// Emit is only written when it differs from the collider state.
		if(boxcol.enabled && !trail.Emit){
			trail.Emit = true;
		}
		if(!boxcol.enabled && trail.Emit){
			trail.Emit = false;
		}
	}


	void OnTriggerEnter(Collider collider) {

		EnemyBase enemy = collider.transform.GetComponent<EnemyBase>();
		if(enemy != null) {
			Vector3 pos = transform.position;
			// Raising the blast origin to the enemy's height makes the push mostly horizontal.
			pos.y = collider.transform.position.y;
			collider.rigidbody.AddExplosionForce(500.0f, pos, 8.0f);
			MonoSingleton<GameManager>.instance.player.NormalWeaponAttack(enemy);
		}
	}
}
