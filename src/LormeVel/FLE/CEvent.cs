namespace LormeVel.FLE {
	/// <summary>
	/// Event object handed to a DataEventHandlerFunction; it carries no data.
	/// </summary>
	public class CEvent {
	}
}
