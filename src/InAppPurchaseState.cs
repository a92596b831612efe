/// <summary>
/// In-app purchase states with explicit values, from Purchased 0 to Restored 3.
/// </summary>
public enum InAppPurchaseState {
	Purchased = 0,
	Failed = 1,
	Deferred = 2,
	Restored = 3
}
