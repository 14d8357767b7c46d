using System;
using System.Windows.Forms;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
    public class DoubleBufferedListView : ListView
    {
        public DoubleBufferedListView()
        {
        }

        /// <summary>
        /// Double Buffering cleverly reduces flickering which helps a lot when the listview is populated with a lot of items (like thousands of items) at runtime.
        /// </summary>
        public void EnableDoubleBuffering()
        {
            // Set the value of the double-buffering style bit to true.
            try
            {
                // The extended styles are only set on XP or later. Earlier systems keep the
                // default drawing.
                if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
                {
                    // Read-modify-write keeps any extended styles already set. Reading Handle
                    // creates the window handle if it does not exist yet.
                    LVS_EX ExtendedStyle = (LVS_EX)Win32Api.SendMessage(this.Handle, (int)LVM.LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
                    ExtendedStyle |= (LVS_EX.LVS_EX_DOUBLEBUFFER | LVS_EX.LVS_EX_BORDERSELECT);
                    // Any exception from this block is swallowed, so the list view keeps working,
                    // only without double buffering.
                    Win32Api.SendMessage(this.Handle, (int)LVM.LVM_SETEXTENDEDLISTVIEWSTYLE, 0, (int)ExtendedStyle);
                }
            }
            catch
            {
            }
        }
    }
}
