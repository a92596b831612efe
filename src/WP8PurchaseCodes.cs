/// <summary>
/// Windows Phone 8 purchase result codes numbered 0 to 3 in order.
/// </summary>
public enum WP8PurchaseCodes {
	SUCCSES,
	CANCELED,
	ERROR,
	PURCHASED
}
