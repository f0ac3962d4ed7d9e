// Stand-in for the melee weapon trail effect: keeps only whether the trail is emitting.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
	public bool Emit { get; set; }
}
