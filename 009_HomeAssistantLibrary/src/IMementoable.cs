/*
 * Captures and restores an object's state through an IMemento snapshot.
 */
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public interface IMementoable
	{
		IMemento CreateMemento();
		void SetMemento(IMemento memento);
	}
}
