/// <summary>
/// Windows Phone 8 dialog outcomes, YES at 0 through DECLINED at 4.
/// </summary>
public enum WP8DialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
