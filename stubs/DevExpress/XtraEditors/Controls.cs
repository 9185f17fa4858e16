// Stand-in for the DevExpress WinForms suite: XtraForm, XtraUserControl, LabelControl and SimpleButton over their WinForms counterparts.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        Default,
        TopCenter,
        TopLeft,
        TopRight,
        MiddleCenter,
        MiddleLeft,
        MiddleRight,
        BottomCenter,
        BottomLeft,
        BottomRight
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// A plain Form in this stub, with none of the library's skinning or LookAndFeel settings.
    /// </summary>
    public class XtraForm : Form
    {
    }

    /// <summary>A UserControl whose Appearance colors and font apply to it.</summary>
    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>A Label that sizes itself to its text unless AutoSizeMode is None.</summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                // Here, Vertical turns AutoSize off, so the label neither wraps nor grows. In the
                // library, Vertical keeps the width and grows the height to fit the wrapped text.
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }
    }

    /// <summary>A Button; ImageLocation places its Image.</summary>
    public class SimpleButton : Button
    {
        private ImageLocation imageLocation;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                ImageAlign = ToContentAlignment(value);
                TextImageRelation = value == ImageLocation.MiddleCenter || value == ImageLocation.Default
                    ? TextImageRelation.Overlay
                    : TextImageRelation.ImageBeforeText;
            }
        }

        private static ContentAlignment ToContentAlignment(ImageLocation location)
        {
            switch (location)
            {
                case ImageLocation.TopCenter: return ContentAlignment.TopCenter;
                case ImageLocation.TopLeft: return ContentAlignment.TopLeft;
                case ImageLocation.TopRight: return ContentAlignment.TopRight;
                case ImageLocation.MiddleLeft: return ContentAlignment.MiddleLeft;
                case ImageLocation.MiddleRight: return ContentAlignment.MiddleRight;
                case ImageLocation.BottomCenter: return ContentAlignment.BottomCenter;
                case ImageLocation.BottomLeft: return ContentAlignment.BottomLeft;
                case ImageLocation.BottomRight: return ContentAlignment.BottomRight;
                default: return ContentAlignment.MiddleCenter;
            }
        }
    }
}
