// Stand-in for the app store's billing service. It answers unpaid: every purchase fails. Only a
// test's own call (Pays is internal to the library and its tests) makes it pay.
using System;
using UnityEngine;

namespace Billing
{
	public static class Store
	{
		internal static bool Pays;

		/// <summary>Asks the store for the product; the answer comes on the next frame.</summary>
		public static void Purchase (string productId, Action<bool> onResult)
		{
			Debug.Log ("Store: purchase " + productId);
			bool paid = Pays;
			Engine.NextFrame (() => onResult (paid));
		}
	}
}
