namespace SysConfigApp.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The images of Resources.resx, looked up by name.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("SysConfigApp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap Edit
        {
            get { return (Bitmap)ResourceManager.GetObject("Edit"); }
        }

        internal static Bitmap delete
        {
            get { return (Bitmap)ResourceManager.GetObject("delete"); }
        }

        internal static Bitmap CheckIn
        {
            get { return (Bitmap)ResourceManager.GetObject("CheckIn"); }
        }

        internal static Bitmap CheckOut
        {
            get { return (Bitmap)ResourceManager.GetObject("CheckOut"); }
        }

        internal static Bitmap 身份证底图
        {
            get { return (Bitmap)ResourceManager.GetObject("身份证底图"); }
        }

        internal static Bitmap 驾驶证底图
        {
            get { return (Bitmap)ResourceManager.GetObject("驾驶证底图"); }
        }

        internal static Bitmap 行驶证底图
        {
            get { return (Bitmap)ResourceManager.GetObject("行驶证底图"); }
        }
    }
}
