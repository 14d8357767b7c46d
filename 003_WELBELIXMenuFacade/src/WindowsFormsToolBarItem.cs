/*
 * Makes a Windows Forms ToolBarButton usable through IToolBarItem and gives each button its own
 * click handler. A ToolBar raises a single ButtonClick event for all its buttons. Each item
 * therefore subscribes to its parent's event when HookEventHandler is called, after the button has
 * been added, and filters clicks by comparing tag strings. Dispose removes that subscription
 * again. The explicit interface members forward to the inherited ToolBarButton properties.
 */
using System;
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public class WindowsFormsToolBarItem : System.Windows.Forms.ToolBarButton, IToolBarItem
	{
        /// <summary>
        /// The caller's handler, invoked with this item as sender when a click with a matching tag
        /// arrives.
        /// </summary>
        private EventHandler m_eventHandler = null;
        /// <summary>
        /// Prevents a second subscription and tells Dispose whether there is a subscription to
        /// remove.
        /// </summary>
        private bool m_eventHandlerHooked = false;

        #region Constructors
		public WindowsFormsToolBarItem(int imageIndex, string toolTipText, string tag, EventHandler eventHandler)
		{
            this.ImageIndex = imageIndex;
            this.ToolTipText = toolTipText;
            this.Tag = tag;
            EventHandler = eventHandler;
		}
		#endregion

        #region Event Handling Code
        private void WindowsFormsToolBarItem_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Every hooked button sees every click, so the tag strings decide which handler runs.
            // For example, with tags "open" and "save", clicking "save" runs both listeners, but
            // only the "save" item invokes its handler. Two buttons with the same tag would both
            // fire, and a null tag on either side throws NullReferenceException.
            if (e.Button.Tag.ToString() == this.Tag.ToString())
            {
                EventHandler.Invoke(this, new EventArgs());
            }
        }
		#endregion

        #region Override
        protected override void Dispose(bool disposing) 
        {
            if (disposing)
            {
                if (this.Parent != null)
                {
                    if (this.EventHandlerHooked)
                    {
                        // A new delegate built from the same method and instance compares equal to
                        // the one that was added, so removal works without keeping the original
                        // delegate.
                        this.Parent.ButtonClick -= new ToolBarButtonClickEventHandler(WindowsFormsToolBarItem_ButtonClick);
                    }
                }
                this.EventHandler = null;
            }
            base.Dispose( disposing );
        }
        #endregion

		#region IToolBarItem Implementation
        public void HookEventHandler()
        {
            if (!EventHandlerHooked)
            {
                // Parent must already be set, meaning the button is in a ToolBar's Buttons
                // collection; otherwise this throws NullReferenceException.
                this.Parent.ButtonClick += new ToolBarButtonClickEventHandler(WindowsFormsToolBarItem_ButtonClick);
                EventHandlerHooked = true;
            }
        }

        private EventHandler EventHandler
        {
            get
            {
                return this.m_eventHandler;
            }
            set
            {
                this.m_eventHandler = value;
            }
        }
        private bool EventHandlerHooked
        {
            get
            {
                return this.m_eventHandlerHooked;
            }
            set
            {
                this.m_eventHandlerHooked = value;
            }
        }
        #endregion

        #region IToolBarItem Members

        /// <summary>
        /// These are explicit implementations. Inside the class, this.ImageIndex and the similar
        /// properties resolve to the inherited ToolBarButton members, not back to these, so no call
        /// recurses.
        /// </summary>
        int IToolBarItem.ImageIndex
        {
            get
            {
                return this.ImageIndex;
            }
            set
            {
                this.ImageIndex = value;
            }
        }

        string IToolBarItem.ToolTipText
        {
            get
            {
                return this.ToolTipText;
            }
            set
            {
                this.ToolTipText = value;
            }
        }

        object IToolBarItem.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }

        bool IToolBarItem.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        bool IToolBarItem.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        #endregion
	}
}
