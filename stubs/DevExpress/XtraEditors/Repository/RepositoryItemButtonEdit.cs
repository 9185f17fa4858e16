// Stand-in for the DevExpress WinForms suite: settings of editors with buttons.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
        }

        public EditorButtonCollection Buttons { get; private set; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>Raised when the editor's drop-down button opens its list.</summary>
        public event ButtonPressedEventHandler ButtonPressed;

        public virtual void RaiseButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
        }
    }
}
