// Stand-in for the OpenIAB billing plug-in (OnePF.OpenIAB and OpenIABEventManager). A purchase is answered
// unpaid (purchaseFailedEvent) unless a test's own call has set the stand-in to pay; events arrive on a later
// frame through the OpenIABEventManager object, as the store's answers do.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Eltaro.Tests")]

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_ONLY_KNOWN, VERIFY_SKUS }
	public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku, DeveloperPayload, OrderId;
	}

	public class Inventory
	{
		internal Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();
		public Purchase GetPurchase(string sku)
		{
			Purchase p;
			return purchases.TryGetValue(sku, out p) ? p : null;
		}
	}

	public static class OpenIAB
	{
		// Only the tests set this; no setting or player command reaches it.
		internal static bool pays;
		static Inventory owned = new Inventory();
		static int orders;

		/// <summary>
		/// The options are ignored. This stub only makes the event object once and keeps it across
		/// scenes; it contacts no store.
		/// </summary>
		public static void init(Options options)
		{
			if (GameObject.Find("OpenIABEventManager") != null) return;
			GameObject go = new GameObject("OpenIABEventManager");
			go.AddComponent<OpenIABEventManager>();
			UnityEngine.Object.DontDestroyOnLoad(go);
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (!pays)
			{
				Engine.Print("[billing] purchase " + sku + ": unpaid");
				OpenIABEventManager.PurchaseFailed(6, "unpaid");
				return;
			}
			Purchase p = new Purchase { Sku = sku, DeveloperPayload = developerPayload, OrderId = "order-" + (++orders) };
			owned.purchases[sku] = p;
			Engine.Print("[billing] purchase " + sku + ": paid");
			OpenIABEventManager.PurchaseSucceeded(p);
		}

		/// <summary>
		/// The sku list is ignored and the query never fails. The inventory holds only the
		/// purchases this stub paid that are not yet consumed, with no sku details.
		/// </summary>
		public static void queryInventory(string[] skus)
		{
			OpenIABEventManager.QuerySucceeded(owned);
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (owned.purchases.Remove(purchase.Sku))
			{
				Engine.Print("[billing] consumed " + purchase.Sku);
				OpenIABEventManager.ConsumeSucceeded(purchase);
			}
			else OpenIABEventManager.ConsumeFailed("not owned: " + purchase.Sku);
		}
	}
}

public class OpenIABEventManager : MonoBehaviour
{
	public static event Action<OnePF.Inventory> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<OnePF.Purchase> purchaseSucceededEvent;
	public static event Action<int, string> purchaseFailedEvent;
	public static event Action<OnePF.Purchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	static Queue<Action> pending = new Queue<Action>();
	internal static void PurchaseFailed(int code, string error) { pending.Enqueue(() => purchaseFailedEvent?.Invoke(code, error)); }
	internal static void PurchaseSucceeded(OnePF.Purchase p) { pending.Enqueue(() => purchaseSucceededEvent?.Invoke(p)); }
	internal static void QuerySucceeded(OnePF.Inventory i) { pending.Enqueue(() => queryInventorySucceededEvent?.Invoke(i)); }
	internal static void ConsumeSucceeded(OnePF.Purchase p) { pending.Enqueue(() => consumePurchaseSucceededEvent?.Invoke(p)); }
	internal static void ConsumeFailed(string error) { pending.Enqueue(() => consumePurchaseFailedEvent?.Invoke(error)); }

	void Update()
	{
		int n = pending.Count;
		while (n-- > 0) pending.Dequeue()();
	}
}
