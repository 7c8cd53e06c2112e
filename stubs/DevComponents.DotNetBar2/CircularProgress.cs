// Stand-in for DevComponents DotNetBar (not available here): CircularProgress as a spinning Windows Forms control.
namespace DevComponents.DotNetBar.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>A ring of spokes that turns while IsRunning.</summary>
    public class CircularProgress : Control
    {
        private const int Spokes = 12;
        private readonly Timer _timer = new Timer();
        private int _step;

        public CircularProgress()
        {
            BackgroundStyle = new ElementStyle();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            _timer.Interval = 100;
            _timer.Tick += (s, e) => { _step = (_step + 1) % Spokes; Invalidate(); };
        }

        public ElementStyle BackgroundStyle { get; private set; }

        /// <summary>
        /// FocusCuesEnabled, Style and BackgroundStyle are only stored; OnPaint ignores them and
        /// draws just the spokes in ForeColor.
        /// </summary>
        public bool FocusCuesEnabled { get; set; }

        public eDotNetBarStyle Style { get; set; }

        /// <summary>Whether the ring turns; it is drawn only while running.</summary>
        public bool IsRunning
        {
            get { return _timer.Enabled; }
            set { _timer.Enabled = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!IsRunning)
            {
                return;
            }
            float size = Math.Min(ClientSize.Width, ClientSize.Height);
            float outer = size / 2 - 2, inner = outer / 2;
            PointF center = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Spokes; i++)
            {
                // The newest spoke is darkest; the ones behind it fade.
                int age = (_step - i + Spokes) % Spokes;
                double angle = i * 2 * Math.PI / Spokes;
                using (Pen pen = new Pen(Color.FromArgb(255 - age * 200 / Spokes, ForeColor), Math.Max(2f, size / 12)))
                {
                    pen.StartCap = pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen,
                        center.X + (float)(inner * Math.Cos(angle)), center.Y + (float)(inner * Math.Sin(angle)),
                        center.X + (float)(outer * Math.Cos(angle)), center.Y + (float)(outer * Math.Sin(angle)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
