/*
 * Holds an object's saved state as one untyped, settable value.
 */
namespace WELBELIX.CommonLibrary.Interfaces
{
	public interface IMemento
	{
		object State {get; set;}
	}
}
