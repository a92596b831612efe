/*
 * Two callback delegate types: one with no arguments, one taking a CEvent.
 */
namespace LormeVel.FLE {
	public delegate void EventHandlerFunction();
	public delegate void DataEventHandlerFunction (CEvent e);
}
