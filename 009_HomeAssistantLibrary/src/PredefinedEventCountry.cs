/*
 * Countries, plus an international set, offered for predefined events.
 */
namespace HomeAssistantLibrary {
	public enum PredefinedEventCountry {
		Australia,
		Canada,
		NewZealand,
		UK,
		USA,
		International
	}
}
