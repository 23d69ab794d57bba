namespace SysConfigApp
{
    using System.Windows.Forms;

    /// <summary>
    /// Base of the attachment controls.
    /// </summary>
    public class BaseUserControl : UserControl
    {
    }
}
