// Stands in for the Prime31 billing plugins (IAP, GoogleIAB): there is no store here, so billing answers unpaid.
// A purchase's callback gets failure and nothing is owned, unless a test's own call (AnswerPaid) says the store
// took the payment. Product data comes back for the product ids the store's catalog holds (a test may fill it).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
		public string title;
		public string price;
	}

	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased, Canceled, Refunded }

		public string productId;
		public GooglePurchaseState purchaseState;
	}

	public static class IAP
	{
		static readonly HashSet<string> paid = new HashSet<string> ();

		/// <summary>The products the store holds, with their prices.</summary>
		public static readonly Dictionary<string, string> catalog = new Dictionary<string, string> ();

		public static readonly List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase> ();

		/// <summary>A test's own call: the store takes the payment for the next purchase of this product.</summary>
		public static void AnswerPaid (string productId) { paid.Add (productId); }

		public static void requestProductData (string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			completionHandler (androidSkus.Where (catalog.ContainsKey).Select (id => new IAPProduct { productId = id, title = id, price = catalog [id] }).ToList ());
		}

		public static void purchaseConsumableProduct (string productId, Action<bool, string> completionHandler) { Purchase (productId, false, completionHandler); }

		public static void purchaseNonconsumableProduct (string productId, Action<bool, string> completionHandler) { Purchase (productId, true, completionHandler); }

		static void Purchase (string productId, bool owned, Action<bool, string> completionHandler)
		{
			Debug.Log ("Purchase asked: " + productId);
			if (!paid.Remove (productId)) {
				completionHandler (false, "Payment was not made");
				return;
			}
			if (owned)
				androidPurchasedItems.Add (new GooglePurchase { productId = productId, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
			completionHandler (true, null);
		}
	}

	public static class GoogleIAB
	{
		/// <summary>Starts billing: the device's store answers that billing is supported.</summary>
		public static void init (string publicKey) { GoogleIABManager.Raise (); }
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;

		internal static void Raise () { billingSupportedEvent?.Invoke (); }
	}

	public static class Utils
	{
		public static void logObject (object obj) { Debug.Log (obj is System.Collections.IEnumerable list && !(obj is string) ? string.Join (", ", list.Cast<object> ()) : obj); }
	}
}
