/// <summary>
/// Five iOS dialog outcomes, from YES at 0 to DECLINED at 4.
/// </summary>
public enum IOSDialogResult {	
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED
}
