// Stand-in for the DevExpress WinForms suite: appearance settings (colors, font, text options).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Which appearance settings are in force.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Colors, font and text options of one painted element.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        /// <summary>
        /// This stub keeps only the back and fore colors, the font and three text options, while
        /// the DevExpress class also has settings such as BackColor2, BorderColor and Image, and
        /// its text options add Trimming.
        /// </summary>
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = value != null; OnChanged(); }
        }

        /// <summary>Raised when a color or the font changes.</summary>
        public event System.EventHandler Changed;

        protected virtual void OnChanged()
        {
            Changed?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Copies the settings in force onto a WinForms control.</summary>
        public void ApplyTo(Control control)
        {
            if (Options.UseBackColor && !backColor.IsEmpty)
                control.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty)
                control.ForeColor = foreColor;
            if (Options.UseFont && font != null)
                control.Font = font;
        }
    }
}
