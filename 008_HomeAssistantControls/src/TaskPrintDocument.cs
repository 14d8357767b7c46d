/*
 * Lays out task lists for printing in three columns: the priority text, the percent complete, and
 * a label shortened to fit the width it is given. Each AddRowForItem call appends one entry to
 * every column and one font to FontsToPrint, which keeps fonts and rows in step.
 * CalculateColumnSizes sizes the first two columns by measuring fixed sample strings in BodyFont.
 */
using System;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;
using HomeAssistantLibrary;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
namespace HomeAssistantControls
{
	public class TaskPrintDocument : PrintDocumentBase
	{
		#region Members

		Font m_completedTaskFont = null;
		bool m_strikeOutCompletedTasks;

		#endregion

		#region Constructors

		public TaskPrintDocument (
			bool strikeOutCompletedTasks,
			string applicationName,
			string applicationBuild,
			List<ICollectionBase> taskGroups,
			List<string> taskGroupLabels,
			bool isPreview) :	base (
										applicationName,
										applicationBuild,
										taskGroups,
										taskGroupLabels,
										isPreview)
		{
			m_strikeOutCompletedTasks = strikeOutCompletedTasks;
		}

		#endregion

		#region Properties

		Font CompletedTaskFont
		{
			get
			{
				// The strikeout font is created on first use and then reused for every completed
				// row.
				if (m_completedTaskFont == null)
				{
					m_completedTaskFont = new Font ("Tahoma", 9.0F, FontStyle.Strikeout);
				}

				return m_completedTaskFont;
			}
		}

		protected override int ColumnCount
		{
			get
			{
				return 3;
			}
		}

		protected override string PluralObjectName
		{
			get
			{
				return "Tasks";
			}
		}

		bool StrikeOutCompletedTasks
		{
			get
			{
				return m_strikeOutCompletedTasks;
			}
			set
			{
				m_strikeOutCompletedTasks = value;
			}
		}

		#endregion

		#region Methods
		protected override void AddRowForItem (PrintPageEventArgs e, ILabeled item, int groupLineCount, float leftColumnCombinedWidth)
		{
			String priority = HomeAssistantEnumerationText.TaskPriorityToString (((ITask)item).Priority);

			// Invariant culture keeps the number's digits the same whatever the machine's locale
			// is.
			String percentComplete = ((ITask)item).PercentComplete.ToString (System.Globalization.CultureInfo.InvariantCulture);		

			String label = WELBELIX.CommonLibrary.Windows.Forms.Libraries.FormLibrary.MakeLabelPrintableWithinAvailableWidth (item.Label, e, BodyFont, leftColumnCombinedWidth);

			ColumnsToPrint [0].Add (priority);
			ColumnsToPrint [1].Add (percentComplete);
			ColumnsToPrint [2].Add (label);

			// Strikeout needs both a value of exactly 100 and the option turned on, so a task at
			// 99 still prints in BodyFont.
			if (((ITask)item).PercentComplete == 100 && StrikeOutCompletedTasks)
			{
				FontsToPrint.Add (CompletedTaskFont);
			}
			else
			{
				FontsToPrint.Add(BodyFont);
			}
		}

		protected override SizeF CalculateColumnSizes (PrintPageEventArgs e)
		{
			// The column widths come from measuring sample text in BodyFont, not from the task
			// data, and the trailing underscores add padding.
			String header0 = "Uber Alles__";
			ColumnSizes.Add (e.Graphics.MeasureString (header0, BodyFont));

			String header1 = "100__";
			ColumnSizes.Add (e.Graphics.MeasureString (header1, BodyFont));

			// The returned size measures both sample strings joined together, giving the combined
			// width of the first two columns.
			String header2 = header0 + header1;
			return e.Graphics.MeasureString (header2, BodyFont);
		}

		#endregion
	}
}
