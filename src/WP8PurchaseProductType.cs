/// <summary>
/// Windows Phone 8 product kinds: Consumable is 0 and Durable is 1.
/// </summary>
public enum WP8PurchaseProductType {
	Consumable,
	Durable
}
