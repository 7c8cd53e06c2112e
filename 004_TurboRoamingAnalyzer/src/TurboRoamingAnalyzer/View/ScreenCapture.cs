using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ScreenShotDemo
{
    /// <summary>
    /// Saves what a window of this program shows on screen to an image file.
    /// </summary>
    public class ScreenCapture
    {
        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control window = Control.FromHandle(handle);
            Rectangle bounds = window.RectangleToScreen(window.ClientRectangle);
            using (Bitmap image = new Bitmap(bounds.Width, bounds.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
                // Written through a managed stream, which MONO_IOMAP maps, for the '\' before the
                // file name.
                using (FileStream file = new FileStream(filename, FileMode.Create))
                {
                    image.Save(file, format);
                }
            }
        }
    }
}
