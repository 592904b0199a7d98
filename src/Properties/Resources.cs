/*
 * Each read of either property allocates a new blank bitmap, 20×19 or 50×50 pixels, which the
 * caller then owns.
 */
using System.Drawing;

namespace MiniIMU.Properties
{
    /// <summary>
    /// FrmAotuCheck 的两张图片：空白占位图
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap cancel
        {
            get { return new Bitmap(20, 19); }
        }

        internal static Bitmap _5_121204193Q8
        {
            get { return new Bitmap(50, 50); }
        }
    }
}
