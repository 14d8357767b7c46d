/*
 * Wraps a SandBar button as a toolbar item. The constructor sets the image index, tooltip and
 * string tag and subscribes the given handler to Activate. Disposing with disposing true removes
 * that handler before the base disposal runs.
 */
using System;
using System.Windows.Forms;
using SandBar = TD.SandBar;


namespace WELBELIX.MenuFacade
{
	public class SandBarToolBarItem : 
        TD.SandBar.ButtonItem, IToolBarItem 
	{
        #region Members
        private EventHandler m_eventHandler = null;
        #region Constructors
        public SandBarToolBarItem( 
            int imageIndex,
            string toolTipText,
            string tag,
            System.EventHandler eventHandler
            )
        {
            this.ImageIndex = imageIndex;
            this.ToolTipText = toolTipText;
            this.Tag = tag;
            this.EventHandler = eventHandler;
            // The handler is kept in a field so Dispose can unsubscribe the same delegate later.
            this.Activate += this.EventHandler;
        }
        #endregion//End Constructors

        #region Destructor
        /// <summary>
        /// Disposes the button item and the event handler for the item.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            //Remove the reference
            if (disposing == true)
            {
                // Unsubscribing here means the disposed item no longer holds a reference to the
                // caller's handler.
                this.Activate -= this.EventHandler;
                this.EventHandler = null;
            }


            base.Dispose(disposing);
        }
        #endregion//End Destructor

        private EventHandler EventHandler
        {
            get { return this.m_eventHandler; }
            set { this.m_eventHandler = value; }
        }

        #endregion

        #region IToolBarItem Members

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        object IToolBarItem.Tag
        {
            // Exposes the same base Tag that the constructor set, so a lookup by tag sees the
            // string passed in at creation.
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }
        #endregion
    }//End of class
}
