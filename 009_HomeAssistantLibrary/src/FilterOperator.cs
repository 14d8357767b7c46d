/*
 * Comparison operators for filters: ordering, equality and text matching tests.
 */
namespace HomeAssistantLibrary {
	public enum FilterOperator {
		LessThan,
		LessThanOrEqual,
		Equal,
		NotEqual,
		GreaterThanOrEqual,
		GreaterThan,
		StartsWith,
		EndsWith,
		Contains,
		DoesntContain
	}
}
