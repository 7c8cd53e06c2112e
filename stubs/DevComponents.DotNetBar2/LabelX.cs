// Stand-in for DevComponents DotNetBar (not available here): LabelX as a Windows Forms label.
namespace DevComponents.DotNetBar
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>A label with a background style and a horizontal text alignment.</summary>
    public class LabelX : Label
    {
        private StringAlignment _textAlignment = StringAlignment.Near;

        public LabelX()
        {
            BackgroundStyle = new ElementStyle();
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public ElementStyle BackgroundStyle { get; private set; }

        /// <summary>Horizontal alignment of the text, vertically centered.</summary>
        public StringAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }
}
