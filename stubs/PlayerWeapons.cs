// Stand-in for the first-person weapon kit's PlayerWeapons: the weapon in hand, and the coroutine
// that switches it.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public int currentWeapon;

	public IEnumerator SelectWeapon (int index, bool isPickup, bool showMessage)
	{
		currentWeapon = index;
		Debug.Log ("PlayerWeapons: weapon " + index + " in hand");
		yield break;
	}
}
