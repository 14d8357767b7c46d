/*
 * Occurrence choices for a rule, First to Fourth and Last, numbered 1 to 5.
 */
namespace HomeAssistantLibrary
{
	public enum RuleEveryValue
	{
		First=1,
		Second=2,
		Third=3,
		Fourth=4,
		Last=5
	}
}
