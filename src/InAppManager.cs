using UnityEngine;
using Billing;

/// <summary>
/// Buys a product from the store. On success the screen that asked gets the item: the gameplay
/// screen when DataManager.isPurchaseFromGamePlay is true, else the character selection screen.
/// </summary>
public class InAppManager : MonoBehaviour
{

	private static bool instanceFound = false;

	public static InAppManager Instance { get; private set; }

	private void Awake ()
	{
		if (instanceFound) {
			Destroy (gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (this);

		if (Instance == null) {
			Instance = this;
		}
	}

	public void PurchaseItem (string productId)
	{
		Store.Purchase (productId, delegate(bool paid) {
			if (!paid) {
				Debug.Log ("Purchase failed: " + productId + " was not paid");
			} else if (DataManager.Instance.isPurchaseFromGamePlay) {
				GameManager.Instance.GamePlayControllerGO.GetComponent<GamePlayController> ().PurchaseSucess ();
			} else {
				DataManager.Instance.charaterSelection.GetComponent<CharacterSelectionController> ().PurchaseSucess ();
			}
		});
	}
}
