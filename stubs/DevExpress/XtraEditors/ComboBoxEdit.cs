// Stand-in for the DevExpress WinForms suite: ComboBoxEdit, a WinForms ComboBox listing Properties.Items.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Lists Properties.Items; EditValue is the chosen item (or the typed text when the text editor
    /// is enabled) and the box shows its text even when it is not in the list.
    /// </summary>
    public class ComboBoxEdit : BaseEdit
    {
        private int lastIndex = -1;

        public ComboBoxEdit()
            : this(null)
        {
        }

        public ComboBoxEdit(RepositoryItemComboBox properties)
            : base(properties)
        {
        }

        public RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)PropertiesCore; }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem
        {
            get { return EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return ComboBox.Text; }
            set
            {
                // Text naming an item chooses it; other text is the value itself.
                foreach (var item in Properties.Items)
                {
                    if (Properties.GetDisplayText(item) == value)
                    {
                        EditValue = item;
                        return;
                    }
                }
                EditValue = value;
            }
        }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        protected ComboBox ComboBox
        {
            get { return (ComboBox)InnerControl; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        protected override Control CreateInnerControl()
        {
            var box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDown;
            box.SelectedIndexChanged += ComboBoxSelectedIndexChanged;
            box.TextChanged += ComboBoxTextChanged;
            box.KeyPress += (s, e) =>
            {
                // Without the text editor the value is only chosen from the list.
                if (Properties.TextEditStyle != TextEditStyles.Standard)
                    e.Handled = true;
            };
            box.DropDown += (s, e) => Properties.RaiseButtonPressed(this, new ButtonPressedEventArgs(
                Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton(ButtonPredefines.Combo)));
            return box;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            var box = ComboBox;
            box.BeginUpdate();
            box.Items.Clear();
            foreach (var item in Properties.Items)
                box.Items.Add(new Entry(Properties, item));
            box.EndUpdate();
        }

        protected override void ShowEditValue()
        {
            var box = ComboBox;
            int index = Properties.Items.IndexOf(EditValue);
            // A list-only box shows a listed value as a drop-down list (Mono's editable box clips
            // descenders), any other value in the editable box.
            box.DropDownStyle = index >= 0 && Properties.TextEditStyle != TextEditStyles.Standard
                ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            if (index >= 0 && index < box.Items.Count)
            {
                box.SelectedIndex = index;
            }
            else
            {
                box.SelectedIndex = -1;
                box.Text = Properties.GetDisplayText(EditValue);
            }
        }

        protected override void OnEditValueChanged()
        {
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            }
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsUpdatingEditor || ComboBox.SelectedIndex < 0)
                return;
            if (!ChangeEditValue(((Entry)ComboBox.SelectedItem).Item))
                UpdateEditor();
        }

        private void ComboBoxTextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingEditor || ComboBox.SelectedIndex >= 0 || Properties.TextEditStyle != TextEditStyles.Standard)
                return;
            if (!ChangeEditValue(ComboBox.Text))
                UpdateEditor();
        }

        /// <summary>A list entry: the item, shown by the item's display text.</summary>
        private sealed class Entry
        {
            private readonly RepositoryItem properties;

            public Entry(RepositoryItem properties, object item)
            {
                this.properties = properties;
                Item = item;
            }

            public object Item { get; private set; }

            public override string ToString()
            {
                return properties.GetDisplayText(Item);
            }
        }
    }
}
