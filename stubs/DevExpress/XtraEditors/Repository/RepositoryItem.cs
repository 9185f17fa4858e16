// Stand-in for the DevExpress WinForms suite: the editor settings ("Properties") shared by editors and grid columns.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings and events of an editor. A standalone editor holds one as its Properties; a grid
    /// column holds one as its ColumnEdit and the grid raises the events through the Raise methods.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int initCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            AllowNullInput = DefaultBoolean.Default;
            Name = string.Empty;
        }

        public string Name { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool ValidateOnEnterKey { get; set; }

        /// <summary>True between BeginInit and EndInit.</summary>
        public bool IsLoading
        {
            get { return initCount > 0; }
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        /// <summary>Raised when a setting that changes the shown editor is changed (EndInit, items...).</summary>
        public event EventHandler PropertiesChanged;

        public virtual void BeginInit()
        {
            initCount++;
        }

        public virtual void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount == 0)
                OnPropertiesChanged();
        }

        /// <summary>
        /// A new editor working on this item (its events are this item's), for a grid cell; null
        /// when the item has no editor of its own.
        /// </summary>
        public virtual BaseEdit CreateEditor()
        {
            return null;
        }

        /// <summary>Text of a value as this editor shows it.</summary>
        public virtual string GetDisplayText(object value)
        {
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>Raises EditValueChanging; returns false when a handler cancelled the change.</summary>
        public virtual bool RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            EditValueChanging?.Invoke(sender, e);
            return !e.Cancel;
        }

        public virtual void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }

        protected internal virtual void OnPropertiesChanged()
        {
            if (IsLoading)
                return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
