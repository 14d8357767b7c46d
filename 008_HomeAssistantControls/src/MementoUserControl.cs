/*
 * Base Windows Forms user control that stores one IMemento value, which only derived controls can
 * read or replace through a protected property with no checks.
 */
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Interfaces;

namespace HomeAssistantControls
{
    public class MementoUserControl : UserControl
    {
        private IMemento m_originalState;
        protected IMemento OriginalState
        {
            get { return m_originalState; }
            set { m_originalState = value; }
        }
    }
}
