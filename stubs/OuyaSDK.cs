// Stand-in for the OUYA SDK: the controller, and a store that answers unpaid unless a test sets approve.
using System.Collections.Generic;

public static class OuyaSDK {
	public enum KeyEnum { BUTTON_O, BUTTON_DPAD_UP, BUTTON_DPAD_DOWN }
	public enum OuyaPlayer { player1 }
	public class Purchasable { public string productId; }
	public class Product { public string identifier; }

	public interface IPurchaseListener {
		void OuyaPurchaseOnSuccess(Product product);
		void OuyaPurchaseOnFailure(int errorCode, string errorMessage);
		void OuyaPurchaseOnCancel();
	}

	public static bool approve;
	static List<IPurchaseListener> listeners = new();
	public static void registerPurchaseListener(IPurchaseListener listener) => listeners.Add(listener);
	public static void unregisterPurchaseListener(IPurchaseListener listener) => listeners.Remove(listener);

	public static void requestPurchase(Purchasable purchasable) {
		foreach (var listener in listeners.ToArray()) {
			if (approve) listener.OuyaPurchaseOnSuccess(new Product { identifier = purchasable.productId });
			else listener.OuyaPurchaseOnFailure(402, "unpaid: " + purchasable.productId);
		}
	}
}

public static class OuyaExampleCommon {
	public static OuyaSDK.KeyEnum? pressed;
	/// <summary>
	/// The player argument is ignored here and any pressed key counts, whereas the real call checks
	/// that player's controller.
	/// </summary>
	public static bool GetButtonDown(OuyaSDK.KeyEnum key, OuyaSDK.OuyaPlayer player) => pressed == key;
}
