// Stand-in for the DevExpress WinForms suite: text editor settings.
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private char passwordChar;
        private int maxLength;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
        }

        public MaskProperties Mask { get; private set; }
        public bool SelectAllOnEnter { get; set; }

        public char PasswordChar
        {
            get { return passwordChar; }
            set { passwordChar = value; OnPropertiesChanged(); }
        }

        /// <summary>Most characters the text may hold; 0 means no limit.</summary>
        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        /// <summary>True when the text may be typed: the length and the mask allow it.</summary>
        public virtual bool IsValidText(string text)
        {
            if (maxLength > 0 && text != null && text.Length > maxLength)
                return false;
            return Mask.IsValidText(text, true);
        }

        public override BaseEdit CreateEditor()
        {
            return new TextEdit(this);
        }
    }
}
