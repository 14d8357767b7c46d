/*
 * Date display styles: four standard ones, then 65 numbered custom patterns whose strings
 * HomeAssistantEnumerationText supplies. Values are implicit, so Short is 0, Custom01 is 4 and
 * Custom65 is 68; inserting a member renumbers all that follow.
 */
namespace HomeAssistantLibrary {
	public enum NextDateViewType {
		Short,
		Long,
		MonthDay,
		MonthYear,

		Custom01, Custom02, Custom03, Custom04, Custom05,
		Custom06, Custom07, Custom08, Custom09, Custom10,
		Custom11, Custom12, Custom13, Custom14, Custom15,
		Custom16, Custom17, Custom18, Custom19, Custom20,
		Custom21, Custom22, Custom23, Custom24, Custom25,
		Custom26, Custom27, Custom28, Custom29, Custom30,
		Custom31, Custom32, Custom33, Custom34, Custom35,
		Custom36, Custom37, Custom38, Custom39, Custom40,
		Custom41, Custom42, Custom43, Custom44, Custom45,
		Custom46, Custom47, Custom48, Custom49, Custom50,
		Custom51, Custom52, Custom53, Custom54, Custom55,
		Custom56, Custom57, Custom58, Custom59, Custom60,
		Custom61, Custom62, Custom63, Custom64, Custom65
	}
}
