// Stand-in for the app store's in-app billing. There is no store here and nobody pays: a purchase is refused and
// written to the log. Only test code sets paid (a new run forgets it); then a purchase goes through and the buyer gets
// the message InappPurchaseSuccessfull with the item's key.
namespace Billing
{
	public static class InAppBilling
	{
		public static bool paid;
		/// <summary>The message a paid purchase sends its buyer; nothing else may send it.</summary>
		public const string Callback = "InappPurchaseSuccessfull";

		static InAppBilling ()
		{
			UnityEngine.Engine.Resetting += () => paid = false;
		}

		public static void Purchase (string itemKey, UnityEngine.GameObject buyer)
		{
			if (!paid) {
				UnityEngine.Debug.Log ("[billing] purchase refused: " + itemKey);
				return;
			}
			UnityEngine.Debug.Log ("[billing] purchased: " + itemKey);
			buyer.SendMessage (Callback, itemKey);
		}
	}
}
