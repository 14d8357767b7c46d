/*
 * Task priority levels, declared from UberAlles through High and Normal to Low.
 */
namespace HomeAssistantLibrary
{
	public enum TaskPriority
	{
		UberAlles,
		High,
		Normal,
		Low
	}
}
