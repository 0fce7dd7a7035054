/*
 * Event categories with explicit, non-contiguous numbers; UserAction sits at 15, between Error and
 * Warn.
 */
namespace EnumDescriptors
{
	public enum EventType
	{
		Error = 10,
		UserAction = 15,
		Warn = 20,
		Info = 30,
		Debug = 40
	}
}
