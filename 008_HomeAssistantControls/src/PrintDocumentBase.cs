/*
 * Lays out groups of labeled items as rows of text columns and prints them page by page, leaving
 * column layout and row content to subclasses. OnBeginPrint clears the generated flag; the first
 * PrintPage of a run then resets counters and lists, computes lines per page, asks the subclass
 * for column sizes and builds the rows: for each non-empty group a title row, one subclass row per
 * item and a blank divider row. Every PrintPage draws rows from TotalLineCount until the page is
 * full or rows run out, adds header and footer, and sets HasMorePages while rows remain. Each
 * column list and FontsToPrint are indexed by the same row number, so they must stay equal in
 * length.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using Globalization = System.Globalization;
using System.Drawing;
using Printing = System.Drawing.Printing;
using Forms = System.Windows.Forms;
using Support = WELBELIX.CommonLibrary.Support;
using Interfaces = WELBELIX.CommonLibrary.Interfaces;
#endregion
namespace HomeAssistantControls
{
	#region Class: PrintDocumentBase
	public abstract class PrintDocumentBase : Printing.PrintDocument, Interfaces.IPrintDocument
	{
		#region Constructor
		/// <summary>
		/// itemGroupLabels is matched to itemGroups by position, so it needs an entry for every
		/// group index that holds items.
		/// </summary>
		public PrintDocumentBase(String applicationName, String applicationBuild, List<HomeAssistantLibrary.ICollectionBase> itemGroups, List<String> itemGroupLabels, bool isPreview)
		{
			this.PrintPage += new Printing.PrintPageEventHandler(this.PrintDocumentBase_PrintPage);
			this.m_applicationName = applicationName;
			this.m_applicationBuild = applicationBuild;
			this.ItemGroups = itemGroups;
			this.ItemGroupLabels = itemGroupLabels;
			this.m_isPreview = isPreview;
		}
		~PrintDocumentBase()
		{
			this.PrintPage -= new Printing.PrintPageEventHandler(this.PrintDocumentBase_PrintPage);
		}
		#endregion
		#region IPrintDocument Members
		/// <summary>
		/// Pages drawn so far in the current print run; reset when the rows are regenerated.
		/// </summary>
		public int PageCount
		{
			get { return m_pageCount; }
		}
		public bool IsPreview
		{
			get { return m_isPreview; }
			set { m_isPreview = value; }
		}
		#endregion
		#region Print Document Event Handlers
		private void PrintDocumentBase_PrintPage(Object sender, Printing.PrintPageEventArgs e)
		{
			try
			{
				// Generation happens once per run; without the flag every page would reset
				// TotalLineCount to zero and print the first rows again.
				if (this.PrintIsGenerated == false)
				{
					// Clearing the lazily built lists makes their properties hand out fresh empty
					// lists, so a rerun does not append to the rows of a previous one.
					this.m_pageCount = 0;
					this.TotalLineCount = 0;
					this.m_columnsToPrint = null;
					this.m_fontsToPrint = null;
					this.m_columnSizes = null;
					// For example, a margin height of 900 and a body font height of 15 give 60
					// lines per page, rounded down.
					this.LinesPerPage = Math.Floor(e.MarginBounds.Height / BodyFont.GetHeight(e.Graphics)); // Use body font for calculation, because it's the smallest.
					// Column sizes are computed before the rows; only the Width of the result is
					// passed on to each AddRowForItem call.
					float leftColumnCombinedWidth = CalculateColumnSizes(e).Width;
					this.GeneratePrintLines(e, leftColumnCombinedWidth);
					this.PrintIsGenerated = true;
				}
				float yPos = 0.0f;
				float leftMargin = e.MarginBounds.Left;
				float topMargin = e.MarginBounds.Top;
				float rightMargin = e.MarginBounds.Right;
				float bottomMargin = e.MarginBounds.Bottom;
				if (this.IsPreview == true)
				{
					this.DrawMargins(e.Graphics, leftMargin, rightMargin, bottomMargin, topMargin);
				}
				int linesPrintedOnPage = 0;
				// Column 0 holds one entry per row, so its count is the total number of rows.
				while (linesPrintedOnPage < this.LinesPerPage && this.TotalLineCount < this.ColumnsToPrint[0].Count)
				{
					Font lineFont = this.FontsToPrint[this.TotalLineCount];
					// Each row is spaced by its own font's height.
					yPos = topMargin + linesPrintedOnPage * lineFont.GetHeight(e.Graphics);
					float xPos = 0;
					for (int columnIndex = 0; columnIndex < this.ColumnCount; columnIndex++)
					{
						e.Graphics.DrawString(Convert.ToString(this.ColumnsToPrint[columnIndex][this.TotalLineCount]), lineFont, Brushes.Black, leftMargin + xPos, yPos, new StringFormat());
						// xPos advances only for columns that have a size entry; with widths 200
						// and 150, columns 0, 1 and 2 start 0, 200 and 350 past the left margin.
						if (this.ColumnSizes.Count > columnIndex)
						{
							xPos += this.ColumnSizes[columnIndex].Width;
						}
					}
					linesPrintedOnPage++;
					this.TotalLineCount += 1;
				}
				// Counted before the footer is drawn, so the first page shows Page 1.
				this.m_pageCount++;
				this.DrawHeader(e.Graphics, leftMargin, rightMargin, topMargin);
				this.DrawFooter(e.Graphics, leftMargin, rightMargin, bottomMargin);
				// More pages are requested while undrawn rows remain; PrintDocument then raises
				// PrintPage again.
				if (this.TotalLineCount < this.ColumnsToPrint[0].Count)
				{
					e.HasMorePages = true;
				}
				else
				{
					e.HasMorePages = false;
				}
			}
			catch (Exception exception)
			{
				// Failures are logged and shown in a message box rather than rethrown.
				Support.Log.Current.LogFile.WriteHandledException("PrintDocumentBase", "PrintDocumentBase_PrintPage", exception, "Exception");
				Forms::MessageBox.Show("Unable to print." + Environment.NewLine + Environment.NewLine + "Error Message: " + exception.Message, "Print Preview", Forms::MessageBoxButtons.OK, Forms::MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Clearing the flag here makes every print or preview run rebuild its rows from the
		/// current item groups.
		/// </summary>
		protected override void OnBeginPrint(Printing.PrintEventArgs e)
		{
			this.PrintIsGenerated = false;
			base.OnBeginPrint (e);
		}
		/// <summary>
		/// Draws the four margin lines in light gray, each running 15 units past the corners;
		/// called only for previews.
		/// </summary>
		private void DrawMargins(System.Drawing.Graphics graphics, float leftMargin, float rightMargin, float bottomMargin, float topMargin)
		{
			using (System.Drawing.Pen borderPen = new Pen(Brushes.LightGray))
			{
				graphics.DrawLine(borderPen, leftMargin, topMargin - 15, leftMargin, bottomMargin + 15);
				graphics.DrawLine(borderPen, rightMargin, topMargin - 15, rightMargin, bottomMargin + 15);
				graphics.DrawLine(borderPen, leftMargin - 15, topMargin, rightMargin + 15, topMargin);
				graphics.DrawLine(borderPen, leftMargin - 15, bottomMargin, rightMargin + 15, bottomMargin);
			}
		}
		/// <summary>
		/// Centers the title over the margins, 1.5 text heights above the top margin: with margins
		/// at 100 and 750 and text 200 wide, x is 100 + 325 - 100 = 325.
		/// </summary>
		private void DrawHeader(System.Drawing.Graphics graphics, float leftMargin, float rightMargin, float topMargin)
		{
			String headerText = this.ApplicationName + " " + this.PluralObjectName;
			SizeF headerSize = graphics.MeasureString(headerText, this.HeaderAndFooterFont);
			float headerYPos = topMargin - (1.5F * headerSize.Height);
			float headerXPos = leftMargin + (rightMargin - leftMargin) / 2 - headerSize.Width / 2;
			graphics.DrawString(headerText, this.HeaderAndFooterFont, Brushes.Black, headerXPos, headerYPos, new StringFormat());
		}
		/// <summary>
		/// Draws footer.
		/// </summary>
		private void DrawFooter(System.Drawing.Graphics graphics, float leftMargin, float rightMargin, float bottomMargin)
		{
			// All three footer items sit half their height below the bottom margin: build text at
			// the left margin, page number centered, date ending at the right margin.
			float yPos = 0;
			float xPos = 0;
			// Create page number footer.
			String pageNumberText = "Page " + this.m_pageCount.ToString(Globalization.CultureInfo.InvariantCulture);
			SizeF pageNumberSize = graphics.MeasureString(pageNumberText, HeaderAndFooterFont);
			yPos = bottomMargin + (pageNumberSize.Height / 2); // Do not adjust for the footer because of how we are drawing it.
			xPos = leftMargin + (rightMargin - leftMargin) / 2 - pageNumberSize.Width / 2;
			graphics.DrawString(pageNumberText, this.HeaderAndFooterFont, Brushes.Black, xPos, yPos, new StringFormat());
			// Create date footer.
			String dateText = DateTime.Today.ToShortDateString();
			// ToShortDateString follows the current culture, unlike the invariant page number.
			SizeF dateSize = graphics.MeasureString(dateText, HeaderAndFooterFont);
			yPos = bottomMargin + (dateSize.Height / 2);  // Do not adjust for the footer because of how we are drawing it.
			xPos = rightMargin - dateSize.Width;
			graphics.DrawString(dateText, this.HeaderAndFooterFont, Brushes.Black, xPos, yPos, new StringFormat());
			// Create application name and version footer.
			String applicationNameAndVersionText = this.ApplicationName + " " + this.ApplicationBuild;
			SizeF applicationNameAndVersionSize = graphics.MeasureString(applicationNameAndVersionText, this.HeaderAndFooterFont);
			yPos = bottomMargin + (applicationNameAndVersionSize.Height / 2); // Do not adjust for the footer because of how we are drawing it.
			xPos = leftMargin;
			graphics.DrawString(applicationNameAndVersionText, this.HeaderAndFooterFont, Brushes.Black, xPos, yPos, new StringFormat());
		}
		#endregion
		#region Abstract and Overrided Methods (Protected)
		/// <summary>
		/// Called once per item with its 1-based position in its group; it must add one entry to
		/// every column list and one font to FontsToPrint to keep the rows aligned.
		/// </summary>
		protected abstract void AddRowForItem(Printing.PrintPageEventArgs e, Interfaces.ILabeled item, int groupLineCount, float leftColumnCombinedWidth);
		/// <summary>
		/// Called once per print run before rows are built; the Width of its result becomes
		/// leftColumnCombinedWidth.
		/// </summary>
		protected abstract SizeF CalculateColumnSizes(Printing.PrintPageEventArgs e);
		#endregion
		#region Abstract Properties (Protected)
		/// <summary>
		/// Appended to the application name in the page header.
		/// </summary>
		protected abstract String PluralObjectName { get; }
		/// <summary>
		/// Sets how many column lists ColumnsToPrint builds and how many cells each row draws.
		/// </summary>
		protected abstract int ColumnCount { get; }
		#endregion
		#region Private Methods
		/// <summary>
		/// For a group of two items with ColumnCount 3 this adds four rows: the group label with
		/// two empty cells, two subclass rows, and three empty cells as a divider. Empty groups add
		/// nothing but still advance itemGroupIndex, keeping labels matched to groups by position.
		/// </summary>
		private void GeneratePrintLines(Printing.PrintPageEventArgs e, float leftColumnCombinedWidth)
		{
			// Group the items for organization purposes.
			int itemGroupIndex = 0;
			int inFlightGroupLineCount = 0;
			foreach (HomeAssistantLibrary.ICollectionBase itemGroup in this.ItemGroups)
			{
				if (itemGroup.Count > 0)
				{
					// Reset per group so item numbering restarts at 1.
					inFlightGroupLineCount = 0;
					this.ColumnsToPrint[0].Add(this.ItemGroupLabels[itemGroupIndex]);
					for (int columnIndex = 1; columnIndex < this.ColumnCount; columnIndex++)
					{
						this.ColumnsToPrint[columnIndex].Add(String.Empty);
					}
					this.FontsToPrint.Add(this.TitleFont);
					foreach (Interfaces.ILabeled item in itemGroup)
					{
						inFlightGroupLineCount++;
						AddRowForItem(e, item, inFlightGroupLineCount, leftColumnCombinedWidth);
					}
					// Add a divider between groups.
					for (int columnIndex = 0; columnIndex < this.ColumnCount; columnIndex++)
					{
						this.ColumnsToPrint[columnIndex].Add(String.Empty);
					}
					this.FontsToPrint.Add(this.BodyFont);
				}
				itemGroupIndex++;
			}
		}
		#endregion
		#region Properties
		/// <summary>
		/// Built on first use after a reset with one list per ColumnCount, read at that moment.
		/// </summary>
		protected List<List<String>> ColumnsToPrint
		{
			get
			{
				if (this.m_columnsToPrint == null)
				{
					this.m_columnsToPrint = new List<List<String>>();
					for (int i = 0; i < this.ColumnCount; i++)
					{
						this.m_columnsToPrint.Add(new List<String>());
					}
				}
				return m_columnsToPrint;
			}
		}
		protected List<Font> FontsToPrint
		{
			get
			{
				if (this.m_fontsToPrint == null)
				{
					this.m_fontsToPrint = new List<Font>();
				}
				return m_fontsToPrint;
			}
		}
		protected List<HomeAssistantLibrary.ICollectionBase> ItemGroups
		{
			get { return m_itemGroups; }
			set { m_itemGroups = value; }
		}
		protected List<SizeF> ColumnSizes
		{
			get
			{
				if (this.m_columnSizes == null)
				{
					this.m_columnSizes = new List<SizeF>();
				}
				return m_columnSizes;
			}
		}
		/// <summary>
		/// Created on first use and kept for the life of the document.
		/// </summary>
		protected Font BodyFont
		{
			get
			{
				if (this.m_bodyFont == null)
				{
					this.m_bodyFont = new Font("Tahoma", 9, FontStyle.Regular);
				}
				return m_bodyFont;
			}
		}
		/// <summary>
		/// Index of the next row to draw, carried from one PrintPage call to the next.
		/// </summary>
		private int TotalLineCount
		{
			get { return m_totalLineCount; }
			set { m_totalLineCount = value; }
		}
		/// <summary>
		/// Held as a double from Math.Floor and compared directly with the int row counter.
		/// </summary>
		private double LinesPerPage
		{
			get { return m_linesPerPage; }
			set { m_linesPerPage = value; }
		}
		private bool PrintIsGenerated
		{
			get { return m_printIsGenerated; }
			set { m_printIsGenerated = value; }
		}
		private String ApplicationName
		{
			get { return m_applicationName; }
		}
		private String ApplicationBuild
		{
			get { return m_applicationBuild; }
		}
		private Font TitleFont
		{
			get
			{
				if (this.m_titleFont == null)
				{
					this.m_titleFont = new Font("Tahoma", 9, FontStyle.Bold);
				}
				return m_titleFont;
			}
		}
		private Font HeaderAndFooterFont
		{
			get
			{
				if (this.m_headerAndFooterFont == null)
				{
					this.m_headerAndFooterFont = new Font("Tahoma", 8, FontStyle.Regular);
				}
				return m_headerAndFooterFont;
			}
		}
		private List<string> ItemGroupLabels
		{
			get { return m_itemGroupLabels; }
			set { m_itemGroupLabels = value; }
		}
		#endregion
		#region Fields
		private String m_applicationName;
		private String m_applicationBuild;
		private Font m_bodyFont;
		private Font m_titleFont;
		private Font m_headerAndFooterFont;
		private List<List<String>> m_columnsToPrint;
		private List<Font> m_fontsToPrint;
		private List<SizeF> m_columnSizes;
		private int m_totalLineCount;
		private double m_linesPerPage;
		private int m_pageCount;
		private bool m_printIsGenerated;
		private bool m_isPreview;
		private List<HomeAssistantLibrary.ICollectionBase> m_itemGroups;
		private List<string> m_itemGroupLabels;
		#endregion
	}
	#endregion
}
