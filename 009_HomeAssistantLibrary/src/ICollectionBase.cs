/*
 * Enumerable collection of persistable objects. It supports lookup by index or by guid string,
 * counting, adding, removing by index, replacing one object with another and clearing.
 */
using System.Collections;

namespace HomeAssistantLibrary
{
	public interface ICollectionBase : IEnumerable
	{
		IPersistableObject GetByIndex(int index);
		IPersistableObject GetObject(string guid);

		int Count {get;}
		int Add(IPersistableObject value);
		void RemoveAt(int index);
		void Replace(IPersistableObject objectToRemove, IPersistableObject objectToAdd);
		void Clear();
	}
}
