// Stand-in for the DevExpress WinForms suite: combo box settings (the item list).
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Items of a combo box; Changed is raised after every change.</summary>
    public class ComboBoxItemCollection : DevExpress.Utils.ChangedCollection<object>
    {
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public ComboBoxItemCollection Items { get; private set; }

        public override BaseEdit CreateEditor()
        {
            return new ComboBoxEdit(this);
        }
    }
}
