/*
 * Reuses WindowsFormsContextMenu's item building over a Windows Forms MainMenu that is bound to a
 * form's menu bar. InitializeMainMenu stores a MainMenu in the inherited Menu slot and assigns it
 * to the form. The Attach and Detach overrides set the form's Menu instead of a control's context
 * menu. Items added at the root become menu bar entries.
 */
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
	public class WindowsFormsMainMenu : WindowsFormsContextMenu, IMainMenu
	{
        #region Class Level Variables
        private Form m_form = null;
        #endregion

        #region Constructors
		public WindowsFormsMainMenu()
		{
            
		}
		#endregion

        #region IMainMenu Implementation
        public IMenuItem AddTopLevelMenuItem(string text)
        {
            return AddNewMenuItem(text);
        }

        public void InitializeMainMenu(Form form)
        {
            // Uses the inherited flag, so it returns at once if InitializeContextMenu already ran
            // on this instance.
            if (IsInitialized)
            {
                return;
            }

            this.Menu = new MainMenu();
            this.Form = form;
            this.Form.Menu = MainMenu;
            IsInitialized = true;
        }
        #endregion

        #region Attach-Detach
        public override void Detach()
        {
            this.Form.Menu = null;
        }

        public override void Attach()
        {
            this.Form.Menu = MainMenu;
        }
        #endregion

        #region Accessor Methods
        private MainMenu MainMenu
        {
            get
            {
                return (MainMenu)Menu;
            }
        }

        private Form Form
        {
            get
            {
                return m_form;
            }
            set
            {
                m_form = value;
            }
        }
        #endregion
	}
}
