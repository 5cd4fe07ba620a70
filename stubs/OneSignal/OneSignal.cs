// Stand-in for OneSignal: purchase reports are kept in a list.
using System.Collections.Generic;

public class OneSignal
{
	public static readonly List<double> purchases = new List<double>();
	static OneSignal() { UnityEngine.EngineHost.resetting += () => purchases.Clear(); }

	public static void SendPurchase(double amount) => purchases.Add(amount);
}
