// Stand-in for DevComponents DotNetBar (not available here): ButtonX as a Windows Forms button.
namespace DevComponents.DotNetBar
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>A button with a color table, a fixed image size and a rounded shape.</summary>
    public class ButtonX : Button
    {
        private eButtonColor _colorTable = eButtonColor.Office2007WithBackground;
        private Image _image;
        private Size _imageFixedSize = Size.Empty;
        private RoundRectangleShapeDescriptor _shape;

        public ButtonX()
        {
            FlatStyle = FlatStyle.Flat;
            ApplyColorTable();
        }

        public eButtonColor ColorTable
        {
            get { return _colorTable; }
            set { _colorTable = value; ApplyColorTable(); }
        }

        /// <summary>The image, drawn at ImageFixedSize when that is set.</summary>
        public new Image Image
        {
            get { return _image; }
            set { _image = value; ApplyImage(); }
        }

        public Size ImageFixedSize
        {
            get { return _imageFixedSize; }
            set { _imageFixedSize = value; ApplyImage(); }
        }

        public RoundRectangleShapeDescriptor Shape
        {
            get { return _shape; }
            set { _shape = value; ApplyShape(); }
        }

        /// <summary>
        /// Style is only stored and nothing in this stub reads it, while DotNetBar renders the
        /// button by it.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplyShape();
        }

        private void ApplyColorTable()
        {
            // Only OrangeWithBackground has its own colors here; every other color table gets the
            // same blue pair, where DotNetBar draws each table in its own colors.
            if (_colorTable == eButtonColor.OrangeWithBackground)
            {
                BackColor = Color.FromArgb(255, 213, 140);
                FlatAppearance.BorderColor = Color.FromArgb(219, 153, 52);
            }
            else
            {
                BackColor = Color.FromArgb(221, 233, 247);
                FlatAppearance.BorderColor = Color.FromArgb(101, 147, 207);
            }
        }

        private void ApplyImage()
        {
            if (_image == null || _imageFixedSize.IsEmpty)
            {
                base.Image = _image;
                return;
            }
            base.Image = new Bitmap(_image, _imageFixedSize);
        }

        private void ApplyShape()
        {
            if (_shape == null || Width <= 0 || Height <= 0)
            {
                return;
            }
            using (System.Drawing.Drawing2D.GraphicsPath path = _shape.GetPath(new Rectangle(0, 0, Width, Height)))
            {
                Region = new Region(path);
            }
        }
    }
}
