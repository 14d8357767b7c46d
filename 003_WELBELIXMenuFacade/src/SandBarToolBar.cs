using System;
using System.Windows.Forms;
using TD.SandBar;
using WELBELIX.CommonLibrary.Enumerations;

namespace WELBELIX.MenuFacade
{
    /// <summary>
    /// This class provides an implementation for the Sandbar ToolBar.
    /// </summary>
    public class SandBarToolBar : IToolBar
    {
        #region Members
        /// <summary>
        /// The toolbar's justawesome sandbar.
        /// </summary>
        private TD.SandBar.ToolBar m_toolBar = null;

        /// <summary>
        /// The toolbar button size.
        /// </summary>
        private System.Drawing.Size m_buttonSize;

        /// <summary>
        /// The size of the toolbar.
        /// </summary>
        private System.Drawing.Size m_size;

        /// <summary>
        /// The location of the toolbar.
        /// </summary>
        private System.Drawing.Point m_location;

        /// <summary>
        /// The SandBar Office renderer for this toolbar.  This is used
        /// to set the appearance of the toolbar.
        /// </summary>
        private TD.SandBar.OfficeRendererBase m_officeRenderer = null;

        /// <summary>
        /// The parent control.
        /// </summary>
        private Control m_parentControl = null;

        /// <summary>
        /// The flag to determine whether class was initialized.
        /// </summary>
        private bool m_isInitialized = false;

        /// <summary>
        /// The toolbar image list.
        /// </summary>
        private ImageList m_imageList = null;

        /// <summary>
        /// The flag to indicate that the next toolbar item added
        /// begins a new group.
        /// </summary>
        private bool m_shouldBeginGroup = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to create an instance of class SandBarToolBar
        /// </summary>
        public SandBarToolBar()
        {
        }
        #endregion

        #region IToolBar Members
        /// <summary>
        /// This method initializes SandBarToolBar.
        /// </summary>
        public void InitializeToolBar(
           Control parent, 
           ImageList imageList,
           System.Drawing.Point location, 
           System.Drawing.Size size,
           System.Drawing.Size buttonSize)
        {
            // Only the first call takes effect. Later calls with other arguments are ignored.
            if (this.IsInitialized)
            {
                return;
            }

            this.ToolBar = new TD.SandBar.ToolBar();
            this.ImageList = imageList;
            // Location and Size are copied to the toolbar only here. Setting these properties
            // later does not move or resize it.
            this.Location = location;
            this.Size = size;
            this.ButtonSize = buttonSize;

            // The item imageIndex values refer to this list.
            this.ToolBar.ImageList = this.ImageList;
            this.ToolBar.Location = this.Location;
            this.ToolBar.Size = this.Size;
            // The renderer is copied now, so SetCustomProperties must run before this method to
            // affect the toolbar.
            this.ToolBar.Renderer = this.OfficeRenderer;
            this.ParentControl = parent;
            // parent must not be null.
            this.ParentControl.Controls.Add(this.ToolBar);
            this.IsInitialized = true;
        }//end InitializeToolBar

        /// <summary>
        /// Adds a new menu item to the toolbar.
        /// </summary>
        public IToolBarItem AddNewToolBarItem(
            int imageIndex, 
            string toolTipText, 
            string tag, System.EventHandler eventHandler
            )
        {
            IToolBarItem toolBarItem = new SandBarToolBarItem(imageIndex, toolTipText, tag, eventHandler);
            // Unlike the menus, the pending group start is applied before the item is added to the
            // toolbar.
            StartNewGroupIfNeeded(toolBarItem);
            // The cast holds because the item was just created as a SandBarToolBarItem.
            ToolBar.Items.Add((SandBarToolBarItem)toolBarItem);
            return toolBarItem;
        }

        public IToolBarItem GetToolBarItem(int index)
        {
            // index is the zero-based position in the order items were added. The cast holds for
            // items added through AddNewToolBarItem.
            return (IToolBarItem)(this.ToolBar.Items[index]);
        }

        /// <summary>
        /// Sets the ToolBar using the tags.
        /// </summary>
        public IToolBarItem GetToolBarItem(string tag)
        {
            // Linear search; with duplicate tags the first item added wins, and null is returned
            // when none match. Every item needs a non-null Tag, since ToString is called on it.
            foreach (ButtonItem item in this.ToolBar.Items)
            {
                if (item.Tag.ToString() == tag)
                {
                    return (IToolBarItem)item;
                }
            }//end foreach

            return null;
        }//End Get ToolbarItem.

        /// <summary>
        /// Gets or sets ButtonSize
        /// </summary>
        public System.Drawing.Size ButtonSize
        {
            get { return this.m_buttonSize; }
            set { this.m_buttonSize = value; }
        }

        /// <summary>
        /// Gets or sets Size
        /// </summary>
        public System.Drawing.Size Size
        {
            get { return this.m_size; }
            set { this.m_size = value; }
        }

        /// <summary>
        /// Gets or sets Location.
        /// </summary>
        public System.Drawing.Point Location
        {
            get { return this.m_location; }
            set { this.m_location = value; }
        }

        /// <summary>
        /// Gets or set ImageList.
        /// </summary>
        public System.Windows.Forms.ImageList ImageList
        {
            get { return this.m_imageList; }
            set { this.m_imageList = value; }
        }

        /// <summary>
        /// Adds a new seperator.
        /// </summary>
        public void AddToolBarSeperator()
        {
            // Deferred like the menu separator: the next item added begins the group, and repeated
            // calls give one separator.
            this.ShouldBeginGroup = true;
        }

        #endregion
        #region IApplicationAppearance Members

        /// <summary>
        /// Sets the custom properties for this MenuBar and ToolBar.
        /// </summary>
        public void SetCustomProperties(object[] properties)
        {
            // Same contract as the menu: properties[0] is an ApplicationAppearance and
            // properties[1] a ColorScheme. A null array or entry changes nothing, and fewer than
            // two entries throws.
            if (properties == null)
            {
                return;
            }

            if (properties[0] == null || properties[1] == null)
            {
                return;
            }

            ApplicationAppearance applicationAppearance =
                (ApplicationAppearance)properties[0];
            ColorScheme colorScheme = (ColorScheme)properties[1];

            switch (applicationAppearance)
            {
                case ApplicationAppearance.Standard:
                    {
                        // Standard appearance is refused. Any other unlisted value keeps the
                        // previous renderer.
                        throw new NotSupportedException("ApplicationAppearance.Standard not supported.");
                    }
                case ApplicationAppearance.Office2002:
                    {
                        m_officeRenderer = new Office2002Renderer();
                        break;
                    }
                case ApplicationAppearance.Office2003:
                    {
                        m_officeRenderer = new Office2003Renderer();
                        break;
                    }
            }//end switch (applicationAppearance)

            // The colour scheme is used only for the Office 2003 look.
            if (m_officeRenderer is Office2003Renderer)
            {
                Office2003Renderer renderer = (Office2003Renderer)m_officeRenderer;

                switch (colorScheme)
                {
                    case ColorScheme.Automatic:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.Automatic;
                            break;
                        }
                    case ColorScheme.Blue:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalBlue;
                            break;
                        }
                    case ColorScheme.Olive:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalOlive;
                            break;
                        }
                    case ColorScheme.Silver:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalSilver;
                            break;
                        }
                    case ColorScheme.Standard:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.Standard;
                            break;
                        }
                    // Any unlisted scheme falls back to NormalBlue.
                    default:
                        {
                            renderer.ColorScheme = Office2003Renderer.Office2003ColorScheme.NormalBlue;
                            break;
                        }
                }//end switch (colorScheme)
            }//end if (m_officeRenderer is Office2003Renderer)
        }

        /// <summary>
        /// Returns the custom properties from the associated ApplicationAppearance.
        /// </summary>
        public object[] GetCustomProperties()
        {
            // Returns BackgroundGradientColor2 for the Office 2003 look, otherwise an empty array.
            if (m_officeRenderer is Office2003Renderer)
            {
                object[] customProperties = new object[1];

                customProperties[0] =
                    ((Office2003Renderer)m_officeRenderer).BackgroundGradientColor2;

                return customProperties;
            }

            return new object[0];
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns ToolBar.
        /// </summary>
        private TD.SandBar.ToolBar ToolBar
        {
            get { return this.m_toolBar; }
            set { this.m_toolBar = value; }
        }

        /// <summary>
        /// Returns ParentControl.
        /// </summary>
        private System.Windows.Forms.Control ParentControl
        {
            get { return this.m_parentControl; }
            set { this.m_parentControl = value; }
        }

        /// <summary>
        /// Returns IsInitialized.
        /// </summary>
        private bool IsInitialized
        {
            get { return this.m_isInitialized; }
            set { this.m_isInitialized = value; }
        }

        /// <summary>
        /// Returns or sets OfficeRenderer.
        /// </summary>
        private TD.SandBar.OfficeRendererBase OfficeRenderer
        {
            get { return this.m_officeRenderer; }
            set { this.m_officeRenderer = value; }
        }

        /// <summary>
        /// Gets or sets ShouldBeginGroup
        /// </summary>
        private bool ShouldBeginGroup
        {
            get { return m_shouldBeginGroup; }
            set { m_shouldBeginGroup = value; }
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// This method starts a new group if a seperator is
        /// called for.
        /// </summary>
        /// <param name="toolBarItem"></param>
        private void StartNewGroupIfNeeded(IToolBarItem toolBarItem)
        {
            if (this.ShouldBeginGroup == true)
            {
                ((SandBarToolBarItem)toolBarItem).BeginGroup = true;
                // Cleared after one use, so only one item begins the group.
                this.ShouldBeginGroup = false;
            }
        }
        #endregion
    }//End of class
}//End of namespace
