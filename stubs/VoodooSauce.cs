// Stand-in for the publisher's SDK (ads, purchases, A/B cohorts, privacy; not the SDK). Billing
// answers unpaid: only a test may set paid.
using System;

public static class VoodooSauce
{
	public static bool paid;
	public static Action<string> purchaseCompleteCallback;

	public static string GetPlayerCohort() => Environment.GetEnvironmentVariable("PLAYER_COHORT") ?? "";
	public static bool IsPremium() => paid;

	public static void Purchase(string productId)
	{
		if(!paid)
		{
			Console.WriteLine("Purchase: not paid, nothing bought");
			return;
		}
		purchaseCompleteCallback?.Invoke(productId);
	}

	public static void RestorePurchases() => Console.WriteLine("Restore purchases: nothing to restore");

	public static void ShowGDPRSettings(Action onShown)
	{
		Console.WriteLine("Privacy settings shown");
		onShown();
	}
}
