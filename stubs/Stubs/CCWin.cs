// Stand-in for the third-party skin library CCWin (CSkin), which no package registry serves:
// only SkinMain, the base form of frmLogin and frmDeskTop, with the two members their title bars call.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>A form that its title bar moves while it is dragged with the left button.</summary>
    public class SkinMain : Form
    {
        private Point dragStart;

        protected void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragStart = e.Location;
            }
        }

        protected void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
            }
        }
    }
}
