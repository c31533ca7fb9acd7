// Stand-in for the app store's billing. It answers unpaid: nothing is bought, unlocked or restored,
// and it says so in the log. Only a test's own call may set paid; then BuyPack completes the purchase.
using UnityEngine;

public class Store {
	public static Store store = new Store();
	public bool paid;

	public void BuyPack(int index) {
		Answer("BuyPack " + index);
		if (paid) GeneralScript.instance.UnlockPack(index);
	}

	public void RemoveAds() {
		Answer("RemoveAds");
	}

	public void RestorePurchases() {
		Answer("RestorePurchases");
	}

	void Answer(string request) {
		Debug.Log("Store: " + request + (paid ? ": paid" : ": unpaid, nothing bought or restored"));
	}
}
