/// <summary>
/// StoreKit-style error codes: unknown is 0 and the rest count up to 5.
/// </summary>
public enum IOSTransactionErrorCode {
	SKErrorUnknown = 0,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	SKErrorStoreProductNotAvailable
}
