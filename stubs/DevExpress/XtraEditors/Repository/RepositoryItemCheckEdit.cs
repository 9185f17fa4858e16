// Stand-in for the DevExpress WinForms suite: check box settings.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public override BaseEdit CreateEditor()
        {
            return new CheckEdit(this);
        }
    }
}
