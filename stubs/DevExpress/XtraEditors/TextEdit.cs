// Stand-in for the DevExpress WinForms suite: TextEdit, a WinForms TextBox with password char, length limit and numeric mask.
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A text editor. EditValue is the typed text (a string), or whatever value was set to it.
    /// A subclass with its own settings overrides CreateProperties (returning its RepositoryItemTextEdit
    /// subclass) and hides Properties with "new" to return it cast from PropertiesCore.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit()
            : this(null)
        {
        }

        public TextEdit(RepositoryItemTextEdit properties)
            : base(properties)
        {
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)PropertiesCore; }
        }

        public DefaultBoolean AllowNullInput
        {
            get { return Properties.AllowNullInput; }
            set { Properties.AllowNullInput = value; }
        }

        public bool SelectAllOnEnter
        {
            get { return Properties.SelectAllOnEnter; }
            set { Properties.SelectAllOnEnter = value; }
        }

        protected TextBox TextBox
        {
            get { return (TextBox)InnerControl; }
        }

        public override string Text
        {
            get { return TextBox.Text; }
            set { TextBox.Text = value ?? string.Empty; }
        }

        protected override Control CreateInnerControl()
        {
            var box = new TextBox();
            box.TextChanged += TextBoxTextChanged;
            box.Enter += (s, e) =>
            {
                if (Properties.SelectAllOnEnter)
                    box.SelectAll();
            };
            return box;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox.PasswordChar = Properties.PasswordChar;
            TextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
        }

        protected override void ShowEditValue()
        {
            string text = Properties.GetDisplayText(EditValue);
            if (TextBox.Text != text)
                TextBox.Text = text;
        }

        private void TextBoxTextChanged(object sender, System.EventArgs e)
        {
            if (IsUpdatingEditor)
                return;
            string text = TextBox.Text;
            if (!Properties.IsValidText(text))
            {
                // Typed or pasted text the mask refuses is taken back.
                int caret = TextBox.SelectionStart;
                UpdateEditor();
                caret -= text.Length - TextBox.Text.Length;
                TextBox.SelectionStart = System.Math.Max(0, System.Math.Min(caret, TextBox.Text.Length));
                return;
            }
            if (!ChangeEditValue(text))
                UpdateEditor();
        }
    }
}
