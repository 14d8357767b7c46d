/*
 * Implements IToolBar with a Windows Forms ToolBar. InitializeToolBar must run first: it creates
 * the ToolBar, copies the image list, location and sizes into it, and adds it to the parent
 * control. Before that, the add and lookup methods throw NullReferenceException. Each added button
 * is a WindowsFormsToolBarItem that listens on the toolbar's shared ButtonClick event. It fires
 * its own handler only when the clicked button's tag string matches its own. Buttons and
 * separators share one Buttons collection, so indexes count both.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public class WindowsFormsToolBar : IToolBar
	{
        #region Class Level Variables
        private ToolBar m_toolBar = null;
        private Control m_parentControl = null;
        private Size m_buttonSize;
        private Size m_size;
        private Point m_location;
        private bool m_isInitialized = false;
        private ImageList m_imageList = null;
        #endregion

        #region Constructors
		public WindowsFormsToolBar()
		{
		}
		#endregion

		#region IToolBar Implementation
        public void InitializeToolBar(
            Control parent,
            ImageList imageList,
            Point location,
            Size size,
            Size buttonSize)
        {
            // A second call returns without changes, keeping the first parent and settings.
            if (IsInitialized)
            {
                return;
            }

            ToolBar = new ToolBar();
            // The values pass through the public properties into fields and are then copied to the
            // control. Setting these properties later updates only the fields, not the ToolBar
            // already created.
            this.ImageList = imageList;
            this.Location = location;
            this.Size = size;
            this.ButtonSize = buttonSize;

            this.ToolBar.ButtonSize = this.ButtonSize;
            this.ToolBar.ImageList = this.ImageList;
            this.ToolBar.Location = this.Location;
            this.ToolBar.Size = this.Size;
            // Without this, the ToolTipText given to each button is not displayed.
            this.ToolBar.ShowToolTips = true;

            this.ParentControl = parent;
            // The toolbar appears in the window only once it is in the parent's Controls
            // collection.
            this.ParentControl.Controls.Add(this.ToolBar);

            IsInitialized = true;
        }

        public IToolBarItem AddNewToolBarItem(int imageIndex, string toolTipText, string tag, EventHandler eventHandler)
        {
            // The order matters: the button is added before HookEventHandler runs. Hooking reads
            // the button's Parent, which stays null until the button is in a toolbar's Buttons
            // collection.
            WindowsFormsToolBarItem tbi = new WindowsFormsToolBarItem(imageIndex, toolTipText, tag, eventHandler);
            ToolBar.Buttons.Add(tbi);
            tbi.HookEventHandler();
            return tbi;
        }

        public IToolBarItem GetToolBarItem(int index)
        {
            // Position in Buttons, counting separators; for example, after a button, a separator
            // and another button, index 2 is the second button.
            return (IToolBarItem)this.ToolBar.Buttons[index];
        }

        public IToolBarItem GetToolBarItem(string tag)
        {
            // A linear scan that returns the first button whose tag string equals tag, or null
            // when none does. A button with a null Tag makes ToString throw
            // NullReferenceException. Separators carry an empty tag, so searching for an empty
            // string can return a separator.
            foreach (ToolBarButton tbb in this.ToolBar.Buttons)
            {
                if (tbb.Tag.ToString() == tag)
                {
                    return (IToolBarItem)tbb;
                }
            }
            return null;
        }

        public Size ButtonSize
        {
            get
            {
                return m_buttonSize;
            }
            set
            {
                m_buttonSize = value;
            }
        }

        public Size Size
        {
            get
            {
                return m_size;
            }
            set
            {
                m_size = value;
            }
        }

        public Point Location
        {
            get
            {
                return m_location;
            }
            set
            {
                m_location = value;
            }
        }

        public ImageList ImageList
        {
            get
            {
                return m_imageList;
            }
            set
            {
                m_imageList = value;
            }
        }

        public void AddToolBarSeperator()
        {
            // A separator is an item with image 0, empty tooltip and tag, and no handler. It is
            // never hooked, so it never listens to ButtonClick.
            WindowsFormsToolBarItem wsfti = new WindowsFormsToolBarItem(0, string.Empty, string.Empty, null);
            wsfti.Style = ToolBarButtonStyle.Separator;
            this.ToolBar.Buttons.Add(wsfti);
        }

        public void SetCustomProperties(object[] properties)
        {
            throw new NotSupportedException("Custom properties not supported by this toolbar implementation.");
        }

        public object[] GetCustomProperties()
        {
            throw new NotSupportedException("Custom properties not supported by this toolbar implementation.");
        }
        #endregion

        #region Accessor Methods
        private ToolBar ToolBar
        {
            get
            {
                return m_toolBar;
            }
            set
            {
                m_toolBar = value;
            }
        }
        private Control ParentControl
        {
            get
            {
                return m_parentControl;
            }
            set
            {
                m_parentControl = value;
            }
        }
        private bool IsInitialized
        {
            get
            {
                return m_isInitialized;
            }
            set
            {
                m_isInitialized = value;
            }
        }
        #endregion

	}
}
