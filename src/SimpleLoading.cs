/*
 * A borderless, topmost white box showing a loading message, centred over its owner form.
 * SplashScreenManager wraps one box and only shows or closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SplashScreenDemo
{
    /// <summary>
    /// 盖在窗体上的等待窗口
    /// </summary>
    public class SimpleLoading : Form
    {
        private Form owner;
        private Label lbText = new Label();

        public SimpleLoading(Form owner)
        {
            this.owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
            Size = new Size(240, 60);
            lbText.Dock = DockStyle.Fill;
            lbText.TextAlign = ContentAlignment.MiddleCenter;
            lbText.ForeColor = Color.FromArgb(0, 100, 200);
            lbText.Text = "加载中，请稍等...";
            Controls.Add(lbText);
        }

        public void SetLoadingText(string text, string englishText)
        {
            // Puts the two texts on separate lines and replaces the default message.
            lbText.Text = text + "\r\n" + englishText;
        }

        public void ShowOver()
        {
            // The position is computed once, from where the owner is now. Example: an 800x600
            // owner at (100,50) puts the 240x60 box at (380,320).
            Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            Show(owner);
        }
    }

    public class SplashScreenManager
    {
        private SimpleLoading loadingForm;

        public SplashScreenManager(SimpleLoading loadingForm)
        {
            this.loadingForm = loadingForm;
        }

        public void ShowLoading()
        {
            loadingForm.ShowOver();
        }

        public void CloseWaitForm()
        {
            // Closing a modeless form disposes it, so the same SimpleLoading cannot be shown
            // again.
            loadingForm.Close();
        }
    }
}
