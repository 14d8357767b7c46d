using System.Windows.Forms;
using TD.SandBar;


namespace WELBELIX.MenuFacade
{
    /// <summary>
    /// Provides an the SandBarMainMenu implementation for the 
    /// SandBar Menu and Toolbar renderer.
    /// </summary>
    public class SandBarMainMenu : SandBarContextMenu, IMainMenu
    {
        #region Members

        private Form m_form = null;
        private TD.SandBar.ToolBarContainer m_toolBarContainer = null;
        private TD.SandBar.SandBarManager m_sandBarManager = null;
        #endregion

        #region Constructors
        /// <summary>
        /// This method initializes SandBarMainMenu.
        /// </summary>
        public SandBarMainMenu()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets Form
        /// </summary>
        private Form Form
        {
            get { return this.m_form; }
            set { this.m_form = value; }
        }

        /// <summary>
        /// Gets ToolBarContainer
        /// </summary>
        private TD.SandBar.ToolBarContainer ToolBarContainer
        {
            get { return this.m_toolBarContainer; }
            set { m_toolBarContainer = value; }
        }

        /// <summary>
        /// Gets SandBarManager
        /// </summary>
        private TD.SandBar.SandBarManager SandBarManager
        {
            get { return this.m_sandBarManager; }
            set { this.m_sandBarManager = value; }
        }
        #endregion

        #region IMainMenu Members

        /// <summary>
        /// Adds a main menu to the mainmenu collection 
        /// </summary>
        public IMenuItem AddTopLevelMenuItem(string text)
        {
            // Needs InitializeMainMenu first, since MenuBar is created there.
            IMenuItem menuItem = new SandBarTopLevelMenuItem(text);

            this.MenuBar.Items.Add((SandBarTopLevelMenuItem)menuItem);
            // The new item becomes the target of every parentless AddNewMenuItem call that
            // follows. Until the first top-level item exists, MenuBarItem is null and those calls
            // throw.
            this.MenuBarItem = ((SandBarTopLevelMenuItem)menuItem);

            return menuItem;
        }

        /// <summary>
        /// This method initializes SandBarMainMenu
        /// </summary>
        public void InitializeMainMenu(Form form)
        {
            // Only the first call takes effect. Later calls with another form are ignored.
            if (this.IsInitialized)
            {
                return;
            }

            this.Form = form;

            // Unlike the base class, this creates no MenuBarItem and binds no context menu.
            // Top-level items come from AddTopLevelMenuItem.
            this.MenuBar = new MenuBar();
            MenuBar.MenuAnimation = TopLevelMenuItemBase.MenuAnimation.System;
            this.SandBarManager = new TD.SandBar.SandBarManager();
            this.SandBarManager.OwnerForm = this.Form;
            // The renderer is copied now, so SetCustomProperties must run before this method to
            // affect the main menu.
            SandBarManager.Renderer = this.OfficeRenderer;

            this.ToolBarContainer = new ToolBarContainer();
            this.ToolBarContainer.Dock = System.Windows.Forms.DockStyle.Top;
            // The MenuBar is hosted in a container docked at the top of the form, not added to the
            // form directly.
            this.ToolBarContainer.Controls.Add(MenuBar);
            this.ToolBarContainer.Location = new System.Drawing.Point(0, 0);

            this.ToolBarContainer.Manager = this.SandBarManager;
            this.Form.Controls.Add(this.ToolBarContainer);

            //Set the attribute
            this.IsInitialized = true;
        }

        /// <summary>
        /// This method detaches the MenuBar's context menu.
        /// </summary>
        override public void Detach()
        {
            // Only removes the container from the form. Nothing is disposed, so Attach can add the
            // same container back; the base disposal is not run.
            this.Form.Controls.Remove(this.ToolBarContainer);
        }

        /// <summary>
        /// This method attaches (or re-attaches) the MenuBar's context
        /// menu. The first time this method is called it creates the
        /// MenuBar and associated objects and attaches the context
        /// menu to the control.  Each subsequent call to this method
        /// simply attaches that context menu to the control.
        /// </summary>
        override public void Attach()
        {
            // Re-adds the container built by InitializeMainMenu, which must have run first.
            Form.Controls.Add(this.ToolBarContainer);
        }
        #endregion
    }
}
