/*
 * Gives an object a readable and writable text label.
 */
namespace WELBELIX.CommonLibrary.Interfaces
{
	public interface ILabeled
	{
		string Label {get; set;}
	}
}
