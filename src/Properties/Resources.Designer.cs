namespace PelmeZo.Client.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("PelmeZo.Client.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap _001
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_001"); }
        }

        internal static System.Drawing.Bitmap logo1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo1"); }
        }

        internal static System.Drawing.Bitmap logo2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo2"); }
        }

        internal static System.Drawing.Bitmap 菜单
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("菜单"); }
        }

        internal static System.Drawing.Bitmap Settings1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Settings1"); }
        }
    }
}
