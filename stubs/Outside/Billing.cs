// Stand-in for the app store's billing service (the in-app purchase plug-in). No store is reached:
// a purchase answers unpaid and a restore finds nothing owned. Only a test's own call to SetPaid
// marks a product as paid and owned.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Billing
{
	public static class BillingService
	{
		static readonly HashSet<string> paid = new HashSet<string>();

		/// <summary>For tests only: the store will answer this product as paid and owned.</summary>
		public static void SetPaid(string productId) { paid.Add(productId); }

		public static void Reset() { paid.Clear(); }

		/// <summary>Answers with the product, whether it was paid, and the receipt and signature.</summary>
		public static void Purchase(string productId, Action<string, bool, string, string> onResult)
		{
			bool ok = paid.Contains(productId);
			Debug.Log("Billing: purchase " + productId + (ok ? " paid" : " refused"));
			onResult(productId, ok, ok ? "receipt:" + productId : "", "");
		}

		public static string[] OwnedProducts()
		{
			return new List<string>(paid).ToArray();
		}
	}
}
