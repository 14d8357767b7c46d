using System;

namespace WELBELIX.MenuFacade
{
	/// <summary>
	/// Provides a concrete implementation of the Windows Forms
	/// tagged menu item.
	/// </summary>
	public class TaggedWindowsFormsMenuItem : WindowsFormsMenuItem, ITaggedMenuItem
	{
        #region Members

        /// <summary>
        /// This field is separate storage. The public Tag below hides the Tag inherited from
        /// MenuItem, so code that sees the object as a MenuItem reads another value.
        /// </summary>
        private object m_tag = null;
        #endregion

        #region Constructors

        public TaggedWindowsFormsMenuItem(
            string label,
            System.EventHandler eventHandler,
            object tag)
            : base(label, eventHandler)
        {
            m_tag = tag;
        }
        #endregion

        #region ITaggedMenuItem Members

        /// <summary>
        /// Gets or sets the Tag property.
        /// </summary>
        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }
        #endregion
        #region IMenuItem Members

        /// <summary>
        /// Gets or sets Text;
        /// </summary>
        string IMenuItem.Text
        {
            // The class lists IMenuItem again, so these explicit members replace the base mapping.
            // They forward to the same MenuItem properties.
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets Enabled
        /// </summary>
        bool IMenuItem.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Gets or sets Checked.
        /// </summary>
        bool IMenuItem.Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
            }
        }
        #endregion
    }//End of class
}
