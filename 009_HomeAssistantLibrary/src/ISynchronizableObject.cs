/*
 * Identity and sync state: a guid string, a version number and a synchronized flag.
 */
using System;

namespace HomeAssistantLibrary
{
	public interface ISynchronizableObject
	{
		string Guid {get;}
		int Version {get;}
		bool HasBeenSynchronized {get; set;}
	}
}
