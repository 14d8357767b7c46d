using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TD.SandBar;
using WELBELIX.CommonLibrary.Enumerations;
using WELBELIX.MenuFacade;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// 003's menu, toolbar and context-menu facades, built as 007 builds them, in the Standard
	/// look (System.Windows.Forms) and the Office look (the TD.SandBar stand-in).
	/// </summary>
	public class MenuFacadeTests
	{
		/// <summary>
		/// Reaches the protected OnButtonClick, OnMouseUp and OnPopup, which a test cannot call any
		/// other way.
		/// </summary>
		private const BindingFlags NonPublic = BindingFlags.NonPublic | BindingFlags.Instance;

		private readonly List<string> m_clicked = new List<string>();

		/// <summary>
		/// Each handler appends its name, so an assertion checks both which handlers ran and in
		/// what order.
		/// </summary>
		private EventHandler Record(string name)
		{
			return delegate { m_clicked.Add(name); };
		}

		/// <summary>
		/// Standard menu items are MenuItem, and everything else passed here is a ToolStripItem.
		/// </summary>
		private static void Click(object item)
		{
			if (item is MenuItem)
			{
				((MenuItem)item).PerformClick();
			}
			else
			{
				((ToolStripItem)item).PerformClick();
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void MainMenuItemsRunTheirHandlersWithShortcuts(bool office)
		{
			using (Form form = new Form())
			{
				// SetCustomProperties is called before initialising, and only for the Office look.
				IMainMenu menu = office ? (IMainMenu)new SandBarMainMenu() : new WindowsFormsMainMenu();
				if (office)
				{
					menu.SetCustomProperties(ApplicationAppearance.Office2003, ColorScheme.Blue);
				}
				menu.InitializeMainMenu(form);
				IMenuItem file = menu.AddTopLevelMenuItem("&File");
				IMenuItem open = menu.AddNewMenuItem(file, "&Open", Record("open"), SystemIcons.Application, MenuShortcut.CtrlO);
				// In the Standard look the separator is a "-" item at index 1. In the Office look
				// it becomes BeginGroup on the next item.
				menu.AddMenuSeperator(file);
				IMenuItem import = menu.AddNewMenuItem(file, "&Import");
				IMenuItem events = menu.AddNewMenuItem(import, "&Events...", Record("import events"));
				IMenuItem help = menu.AddTopLevelMenuItem("&Help");
				IMenuItem about = menu.AddNewMenuItem(help, "&About", Record("about"));

				Click(open);
				Click(events);
				Click(about);
				Assert.Equal(new[] { "open", "import events", "about" }, m_clicked);
				if (office)
				{
					Assert.Equal(Keys.Control | Keys.O, ((MenuButtonItem)open).PrimaryShortcut);
					Assert.True(((MenuButtonItem)import).BeginGroup);
					// The Office menu is a MenuBar inside a ToolBarContainer on the form.
					Assert.Contains(form.Controls.OfType<ToolBarContainer>(), c => c.Controls[0] is MenuBar);
				}
				else
				{
					Assert.Equal(Shortcut.CtrlO, ((MenuItem)open).Shortcut);
					Assert.Equal("-", ((MenuItem)file).MenuItems[1].Text);
					Assert.Same(form.Menu, ((MenuItem)file).Parent);
				}
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ToolBarButtonsRunTheirHandlersAndAreFoundByTag(bool office)
		{
			using (Form form = new Form())
			using (ImageList images = new ImageList())
			{
				images.Images.Add(SystemIcons.Application);
				images.Images.Add(SystemIcons.Information);
				IToolBar toolBar = office ? (IToolBar)new SandBarToolBar() : new WindowsFormsToolBar();
				if (office)
				{
					toolBar.SetCustomProperties(ApplicationAppearance.Office2003, ColorScheme.Olive);
				}
				toolBar.InitializeToolBar(form, images, new Point(0, 0), new Size(640, 44), new Size(32, 32));
				// GetToolBarItem finds buttons by tag ("Open", "Save") and gives null for a tag
				// that was never added.
				toolBar.AddNewToolBarItem(0, "Open events", "Open", Record("open"));
				toolBar.AddToolBarSeperator();
				toolBar.AddNewToolBarItem(1, "Save events", "Save", Record("save"));

				IToolBarItem save = toolBar.GetToolBarItem("Save");
				Assert.Equal("Save events", save.ToolTipText);
				Assert.Equal(1, save.ImageIndex);
				Assert.Null(toolBar.GetToolBarItem("Print"));
				if (office)
				{
					((ToolStripItem)save).PerformClick();
					Assert.Same(images, ((ToolStrip)form.Controls[0]).ImageList);
					Color olive = new Office2003Renderer { ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalOlive }.BackgroundGradientColor2;
					Assert.Equal(olive, (Color)toolBar.GetCustomProperties()[0]);
				}
				else
				{
					System.Windows.Forms.ToolBar bar = (System.Windows.Forms.ToolBar)form.Controls[0];
					// A Standard ToolBar raises button clicks through the bar, so the bar's
					// OnButtonClick is invoked with the button.
					typeof(System.Windows.Forms.ToolBar).GetMethod("OnButtonClick", NonPublic).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs((ToolBarButton)save) });
					// In the Standard look GetCustomProperties throws NotSupportedException. In
					// the Office look its first value is the scheme colour.
					Assert.Throws<NotSupportedException>(() => toolBar.GetCustomProperties());
				}
				Assert.Equal(new[] { "save" }, m_clicked);
			}
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ContextMenuPopsUpOnItsControlAndRunsItsItems(bool office)
		{
			using (Form form = new Form())
			{
				ListView list = new ListView();
				form.Controls.Add(list);
				// The form is shown so the context menu can pop up over the list.
				form.Show();
				IContextMenu menu = office ? (IContextMenu)new SandBarContextMenu() : new WindowsFormsContextMenu();
				if (office)
				{
					menu.SetCustomProperties(ApplicationAppearance.Office2003, ColorScheme.Silver);
				}
				menu.InitializeContextMenu(list, Record("popup"));
				IMenuItem edit = menu.AddNewMenuItem("&Edit", Record("edit"));
				menu.AddMenuSeperator();
				ITaggedMenuItem tagged = menu.AddNewTaggedMenuItem("Anniversaries", delegate(object sender, EventArgs e) { m_clicked.Add((string)((ITaggedMenuItem)sender).Tag); }, "Anniversary");

				if (office)
				{
					// A right mouse-up on the list opens the Office menu. It is closed again
					// before the items are clicked.
					typeof(Control).GetMethod("OnMouseUp", NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
					Assert.True(((ToolStripItem)edit).Owner.Visible);
					((ToolStripDropDown)((ToolStripItem)edit).Owner).Close();
				}
				else
				{
					typeof(ContextMenu).GetMethod("OnPopup", NonPublic).Invoke(list.ContextMenu, new object[] { EventArgs.Empty });
				}
				Click(edit);
				Click(tagged);
				Assert.Equal(new[] { "popup", "edit", "Anniversary" }, m_clicked);
				// Three items were added with the separator. The Office look counts 2 because its
				// separator is not an item.
				Assert.Equal(office ? 2 : 3, menu.Count);
				form.Close();
			}
		}
	}
}
