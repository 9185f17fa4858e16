// Stand-in for the DevExpress WinForms suite: the base of the editors' item lists.
using System;
using System.Collections;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    /// <summary>Raises Changed after every change, and once at the end of a BeginUpdate/EndUpdate block.</summary>
    public class ChangedCollection<T> : Collection<T>
    {
        private int updateCount;

        public event EventHandler Changed;

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0)
                updateCount--;
            OnChanged();
        }

        /// <summary>Adds the items, raising Changed once.</summary>
        public void AddRange(IEnumerable items)
        {
            BeginUpdate();
            try
            {
                foreach (T item in items)
                    Add(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (updateCount == 0)
                Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
