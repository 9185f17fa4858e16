// Stand-in for the DevExpress WinForms suite: the editor base, a Control hosting one standard WinForms control.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Holds the edited value (EditValue) and the settings (Properties). A change of the value raises
    /// EditValueChanging (cancelable) and then EditValueChanged; both are the events of Properties, so
    /// an editor built for a grid column from its RepositoryItem raises the item's handlers.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        private readonly RepositoryItem properties;
        private object editValue;
        private bool updating;

        /// <param name="properties">Shared settings (a grid column's item), or null to make own ones by CreateProperties.</param>
        protected BaseEdit(RepositoryItem properties)
        {
            this.properties = properties ?? CreateProperties();
            this.properties.PropertiesChanged += PropertiesPropertiesChanged;
            this.properties.Appearance.Changed += PropertiesPropertiesChanged;
            InnerControl = CreateInnerControl();
            InnerControl.Dock = DockStyle.Fill;
            InnerControl.KeyDown += (s, e) => OnKeyDown(e);
            InnerControl.GotFocus += (s, e) => OnGotFocus(e);
            InnerControl.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(InnerControl);
            UpdateEditor(true);
        }

        /// <summary>The standard WinForms control that shows and edits the value.</summary>
        protected Control InnerControl { get; private set; }

        /// <summary>The settings; editors expose them typed as their own Properties.</summary>
        protected RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        /// <summary>True while the editor copies its value into the inner control.</summary>
        protected bool IsUpdatingEditor
        {
            get { return updating; }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (!ChangeEditValue(value))
                    UpdateEditor();
            }
        }

        /// <summary>Loads a value without raising events (as a grid loads its cell value into the editor).</summary>
        public void LoadEditValue(object value)
        {
            editValue = ConvertEditValue(value);
            UpdateEditor();
        }

        public event EventHandler EditValueChanged
        {
            add { properties.EditValueChanged += value; }
            remove { properties.EditValueChanged -= value; }
        }

        public event ChangingEventHandler EditValueChanging
        {
            add { properties.EditValueChanging += value; }
            remove { properties.EditValueChanging -= value; }
        }

        /// <summary>Makes the editor's own settings object; called once, from the constructor.</summary>
        protected abstract RepositoryItem CreateProperties();

        protected abstract Control CreateInnerControl();

        /// <summary>Copies EditValue into the inner control.</summary>
        protected abstract void ShowEditValue();

        /// <summary>Sets the value unless it is equal or a handler cancels; false when not changed.</summary>
        protected bool ChangeEditValue(object value)
        {
            value = ConvertEditValue(value);
            if (Equals(value, editValue))
                return true;
            var e = new ChangingEventArgs(value);
            if (!properties.RaiseEditValueChanging(this, e))
                return false;
            editValue = e.NewValue;
            UpdateEditor();
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            OnEditValueChanged();
            return true;
        }

        /// <summary>The value as this editor keeps it (a spin editor keeps it in range...).</summary>
        protected virtual object ConvertEditValue(object value)
        {
            return value;
        }

        protected virtual void OnEditValueChanged()
        {
        }

        protected void UpdateEditor()
        {
            UpdateEditor(false);
        }

        private void UpdateEditor(bool withProperties)
        {
            if (updating)
                return;
            updating = true;
            try
            {
                if (withProperties)
                    ApplyProperties();
                ShowEditValue();
            }
            finally
            {
                updating = false;
            }
        }

        /// <summary>Applies the settings to the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            properties.Appearance.ApplyTo(InnerControl);
        }

        private void PropertiesPropertiesChanged(object sender, EventArgs e)
        {
            UpdateEditor(true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            UpdateEditor(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                properties.PropertiesChanged -= PropertiesPropertiesChanged;
                properties.Appearance.Changed -= PropertiesPropertiesChanged;
            }
            base.Dispose(disposing);
        }
    }
}
