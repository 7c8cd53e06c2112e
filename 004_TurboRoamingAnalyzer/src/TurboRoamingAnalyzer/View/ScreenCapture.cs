using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ScreenShotDemo
{
    /// <summary>
    /// Saves a window of this program, as it paints itself on screen, to an image file. The window
    /// and its child controls are painted into a bitmap, so neither the window's place on the
    /// screen nor the screen's colour depth matter (Mono reads no 8-bit screen).
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// The paint steps of a control in the order a paint message runs them; Mono's controls
        /// also paint in the internal ones, which .NET does not have.
        /// </summary>
        private static readonly MethodInfo[] PaintSteps = new[] { "OnPaintBackground", "OnPaintBackgroundInternal", "OnPaintInternal", "OnPaint" }
            .Select(name => typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(PaintEventArgs) }, null))
            .Where(step => step != null).ToArray();

        public void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Control window = Control.FromHandle(handle);
            using (Bitmap image = new Bitmap(window.Width, window.Height))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    PaintControl(window, g);
                }
                // Written through a managed stream, which MONO_IOMAP maps, for the '\' before the
                // file name.
                using (FileStream file = new FileStream(filename, FileMode.Create))
                {
                    image.Save(file, format);
                }
            }
        }

        /// <summary>
        /// Paints the control, then its visible children from the bottom of the z-order up, each
        /// moved to its place and clipped to its size.
        /// </summary>
        private void PaintControl(Control control, Graphics g)
        {
            using (PaintEventArgs e = new PaintEventArgs(g, new Rectangle(Point.Empty, control.Size)))
            {
                foreach (MethodInfo step in PaintSteps)
                {
                    step.Invoke(control, new object[] { e });
                }
            }
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (!child.Visible)
                {
                    continue;
                }
                GraphicsState state = g.Save();
                g.TranslateTransform(child.Left, child.Top);
                g.IntersectClip(new Rectangle(Point.Empty, child.Size));
                PaintControl(child, g);
                g.Restore(state);
            }
        }
    }
}
