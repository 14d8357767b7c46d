/*
 * Subclasses the Office 2003 renderer without overriding anything, so it draws exactly like its
 * base.
 */
using TD.SandBar;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WELBELIX.MenuFacade
{
    public class Office2003RendererEx : TD.SandBar.Office2003Renderer
    {
        #region Constructors
        public Office2003RendererEx():base()
        {
        }
        #endregion
    }
}
