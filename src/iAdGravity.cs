/// <summary>
/// Ad banner placement with two options, TOP at 0 and BOTTOM at 1.
/// </summary>
public enum iAdGravity {
	TOP,
	BOTTOM
}
