// Stand-in for the store's in-app billing plug-in and the store app behind it, which can't be had here.
// It answers unpaid: every purchase fails, unless a test's own call to setAnswersPaidForTest(true) says otherwise.
using System;

public static class OpenIAB
{
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	private static bool answersPaid;

	public static void setAnswersPaidForTest(bool paid)
	{
		answersPaid = paid;
	}

	/// <summary>
	/// The purchase is answered within this call, where the real plug-in answers later, from the
	/// store.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		if (answersPaid)
			purchaseSucceededEvent?.Invoke(sku);
		else
			purchaseFailedEvent?.Invoke("The store refused the purchase of " + sku + ": not paid");
	}
}
