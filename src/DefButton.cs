/*
 * A button that never draws the dotted focus rectangle, even when it has keyboard focus.
 */
using System.Windows.Forms;

namespace PelmeZo.Client
{
    /// <summary>
    /// 不显示焦点虚线框的按钮
    /// </summary>
    public class DefButton : Button
    {
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
