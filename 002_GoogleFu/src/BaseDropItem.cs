using UnityEngine;

/// <summary>
/// Something dropped on the field (a coin, a field item): pops up when created and goes away after
/// lifeTime.
/// </summary>
public class BaseDropItem : MonoBehaviour {
	public float lifeTime = 2.0f;
	public float popPower = 8.0f;

	// Pooled coins are only turned off, so DropManager can use them again.
	public virtual void VirtualCreate() {
		gameObject.SetActive(true);
		if (rigidbody != null) {
			rigidbody.velocity = new Vector3(Random.Range(-2.0f, 2.0f), popPower, Random.Range(-2.0f, 2.0f));
		}
		CancelInvoke("VirtualDestroy");
		Invoke("VirtualDestroy", lifeTime);
	}

	public virtual void VirtualDestroy() {
		gameObject.SetActive(false);
	}
}
