/*
 * Display settings for events and tasks. They cover tooltips, colors per event state and per task
 * priority, alternating row shading, bold display and message suppression. They also cover task
 * manager startup, network warnings, and the application appearance and color scheme.
 */
using System;
using WELBELIX.MenuFacade;
using WELBELIX.CommonLibrary.Enumerations;

namespace HomeAssistantLibrary
{
	public interface IUserInterfaceOptions
	{
		bool DisplayToolTips {get; set;}

		/// <summary>
		/// Colors are held as plain Int32 values rather than as color types.
		/// </summary>
		Int32 PrivateEventForeColor {get; set;}
		Int32 PublicEventForeColor {get; set;}
		Int32 DueTodayEventForeColor {get; set;}
		Int32 ExpiredEventForeColor {get; set;}
		Int32 OverdueEventForeColor {get; set;}
		bool UseAlternatingRowBackcolor {get; set;}
		Int32 AlternatingRowBackColor {get; set;}
		bool DisplayBoldEvents {get; set;}
		bool SupressLoadAndSaveMessages {get; set;}
		bool SupressPrivateEventMessages {get; set;}

		/// <summary>
		/// One color for each TaskPriority value, from UberAlles down to Low.
		/// </summary>
		Int32 UberAllesPriorityTaskColor {get; set;}
		Int32 HighPriorityTaskColor {get; set;}
		Int32 NormalPriorityTaskColor {get; set;}
		Int32 LowPriorityTaskColor {get; set;}
		bool DisplayBoldTasks {get; set;}
		TaskPriority StartingPriorityForBold {get; set;}

		bool RunTaskManagerIndependently {get; set;}
		bool StartTaskManager {get;set;}

		bool WarnAboutNetworkProblems {get;set;}

		ApplicationAppearance ApplicationAppearance {get;set;}
		ColorScheme ColorScheme {get;set;}
	}
}
