// Stand-in for Stan's Assets (Ultimate Mobile, Android Native, Google Mobile Ad): billing that answers unpaid, kept scores/notifications, counted ads.
using System;
using System.Collections.Generic;
using UnityEngine;

// The game imports these namespaces without using any type from them.
namespace SA.Android { internal static class NamespaceMarker { } }
namespace SA.Common.Pattern { internal static class NamespaceMarker { } }
namespace SA.Foundation.Templates { internal static class NamespaceMarker { } }

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	// Lazily made on its own GameObject (kept across scene loads); made again after the host destroyed it.
	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				var go = new GameObject();
				go.name = typeof(T).Name;
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}

	public static T instance => Instance;
}

public class UM_InAppProduct
{
	public string id;
	public UM_InAppProduct(string id, string title, float price)
	{
		this.id = id;
		Title = title;
		ActualPriceValue = price;
	}
	public string Title { get; }
	public float ActualPriceValue { get; }
	public string ActualPrice => ActualPriceValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
	public string LocalizedPrice => "$" + ActualPrice;
	public string CurrencyCode => "USD";
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
	public int ResponceCode { get; internal set; }
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

	// Ids a test has marked as paid with markPaid: the only purchases that succeed.
	static readonly HashSet<string> paid = new HashSet<string>();

	public static void markPaid(string productId) => paid.Add(productId);
	static UM_InAppPurchaseManager() { EngineHost.resetting += () => paid.Clear(); }

	public List<UM_InAppProduct> InAppProducts { get; } = new List<UM_InAppProduct>
	{
		new UM_InAppProduct("gems20", "20 Gems", 0.99f),
		new UM_InAppProduct("pack1", "Pack 1", 1.99f),
		new UM_InAppProduct("gems40", "40 Gems", 2.99f),
		new UM_InAppProduct("gems100", "100 Gems", 4.99f),
		new UM_InAppProduct("gems250", "250 Gems", 9.99f),
		new UM_InAppProduct("pack2", "Pack 2", 14.99f),
		new UM_InAppProduct("coins2000", "2000 Coins", 19.99f),
		new UM_InAppProduct("coins4000", "4000 Coins", 29.99f),
		new UM_InAppProduct("coins10000", "10000 Coins", 49.99f),
		new UM_InAppProduct("coins25000", "25000 Coins", 99.99f),
		new UM_InAppProduct("startpacker", "Starter Pack", 2.99f),
	};

	public UM_InAppProduct GetProductById(string id) => InAppProducts.Find(p => p.id == id);

	public bool IsProductPurchased(string id) => paid.Contains(id);

	// The store connection finishes on the next frame, successfully (prices are available).
	public void Init() => EngineHost.nextFrame(() => OnBillingConnectFinishedAction?.Invoke(new UM_BillingConnectionResult { isSuccess = true }));

	// The purchase flow finishes on the next frame: success only for an id marked paid.
	public void Purchase(string productId)
	{
		var known = GetProductById(productId);
		var product = known ?? new UM_InAppProduct(productId, productId, 0f);
		bool ok = known != null && paid.Contains(productId);
		var result = new UM_PurchaseResult { isSuccess = ok, product = product, ResponceCode = ok ? 0 : 1 };
		EngineHost.nextFrame(() => OnPurchaseFlowFinishedAction?.Invoke(result));
	}
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
	public static readonly List<(string leaderboardId, long score)> submittedScores = new List<(string, long)>();

	public static readonly List<string> reportedAchievements = new List<string>();
	static UM_GameServiceManager() { EngineHost.resetting += () => { submittedScores.Clear(); reportedAchievements.Clear(); }; }

	public void SubmitScore(string LeaderboardId, long score) => submittedScores.Add((LeaderboardId, score));
	public void UnlockAchievement(string id) => reportedAchievements.Add(id);
}

public class AndroidNotificationBuilder
{
	public AndroidNotificationBuilder(int id, string title, string message, int time) { Id = id; Time = time; }
	public int Id { get; }
	public int Time { get; }             // seconds from now

	public void SetIconName(string icon) { }
	public void SetLargeIcon(string icon) { }
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	// Pending notifications; scheduling an id again replaces the earlier one.
	public static readonly List<AndroidNotificationBuilder> scheduled = new List<AndroidNotificationBuilder>();
	static AndroidNotificationManager() { EngineHost.resetting += () => scheduled.Clear(); }

	public int ScheduleLocalNotification(AndroidNotificationBuilder builder)
	{
		scheduled.RemoveAll(b => b.Id == builder.Id);
		scheduled.Add(builder);
		return builder.Id;
	}
}

public class GoogleMobileAd
{
	public static int interstitialsShown;
	static GoogleMobileAd() { EngineHost.resetting += () => interstitialsShown = 0; }

	public static bool IsInterstitialReady => true;
	public static void StartInterstitialAd() { }
	public static void LoadInterstitialAd() { }
	public static void ShowInterstitialAd() => interstitialsShown++;
}
