/// <summary>
/// Nine screen anchor positions and six dialog results, the last being CLOSED.
/// </summary>
public enum ScreenPosition { UpperLeft, UpperMiddle, UpperRight, Left, Middle , Right, LowerLeft, LowerMiddle, LowerRight }

public enum MNDialogResult { YES, NO, RATED, REMIND, DECLINED, CLOSED }
