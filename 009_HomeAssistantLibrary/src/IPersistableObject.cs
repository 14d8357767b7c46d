/*
 * Labeled, synchronizable, memento-capable object that loads and saves itself on binary streams
 * and tracks unsaved changes.
 */
using System.IO;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantLibrary
{
	public interface IPersistableObject : ISynchronizableObject, IMementoable, ILabeled
	{
		bool Load(BinaryReader binaryReader, int fileVersion);
		bool Save(BinaryWriter binaryWriter);

		bool IsDirty {get;}
		void MakeDirty(bool dirty);
	}
}
