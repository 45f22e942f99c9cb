// Stand-in for the OnePF OpenIAB billing plug-in. It takes no payment: every purchase fails, and an
// inventory query succeeds owning nothing unless a test's own call marks SKUs as owned. Its answers
// arrive on a later frame, as the store's would.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB_iOS {
		public const string STORE = "appstore";
	}

	public static class OpenIAB_Android {
		public const string STORE_GOOGLE = "com.google.play";
	}

	public enum OptionsVerifyMode { VERIFY_SKIP }

	public class Options {
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys;
	}

	public class Purchase {
		public string ItemType;
		public string Sku;
		public string DeveloperPayload;
	}

	public class Inventory {
		readonly List<string> ownedSkus;

		internal Inventory(List<string> ownedSkus) {
			this.ownedSkus = ownedSkus;
		}

		public List<string> GetAllOwnedSkus() {
			return new List<string>(ownedSkus);
		}
	}

	public static class OpenIAB {
		static readonly List<string> ownedSkus = new List<string>();

		/// <summary>
		/// Only for a test's own call: the store SKUs that the inventory reports owned.
		/// </summary>
		public static void MarkOwnedForTest(params string[] skus) {
			ownedSkus.Clear();
			ownedSkus.AddRange(skus);
		}

		public static void mapSku(string sku, string storeName, string storeSku) {
		}

		public static void init(Options options) {
			if (GameObject.Find("OpenIABEventManager") == null) {
				GameObject manager = new GameObject("OpenIABEventManager");
				manager.AddComponent<OpenIABEventManager>();
				UnityEngine.Object.DontDestroyOnLoad(manager);
			}
		}

		public static void purchaseProduct(string sku, string developerPayload) {
			OpenIABEventManager.Post(() => OpenIABEventManager.PurchaseFailed(1, "No payment is taken: " + sku + " was not bought"));
		}

		public static void queryInventory() {
			Inventory inventory = new Inventory(ownedSkus);
			OpenIABEventManager.Post(() => OpenIABEventManager.QueryInventorySucceeded(inventory));
		}
	}

	/// <summary>
	/// Raises the store's answers in its Update.
	/// </summary>
	public class OpenIABEventManager : MonoBehaviour {
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;
		static readonly Queue<Action> answers = new Queue<Action>();

		internal static void Post(Action answer) {
			answers.Enqueue(answer);
		}

		internal static void PurchaseFailed(int errorCode, string errorMessage) {
			if (purchaseFailedEvent != null) {
				purchaseFailedEvent(errorCode, errorMessage);
			}
		}

		internal static void QueryInventorySucceeded(Inventory inventory) {
			if (queryInventorySucceededEvent != null) {
				queryInventorySucceededEvent(inventory);
			}
		}

		void Update() {
			while (answers.Count > 0) {
				answers.Dequeue()();
			}
		}
	}
}
