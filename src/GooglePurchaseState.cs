/// <summary>
/// Google purchase states: purchased, canceled or refunded, numbered 0 to 2.
/// </summary>
public enum GooglePurchaseState {
	PURCHASED,
	CANCELED,
	REFUNDED
}
