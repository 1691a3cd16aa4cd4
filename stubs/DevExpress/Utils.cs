// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.Utils: the shared enums and the change-notifying collection used by the other parts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    /// <summary>
    /// A list that tells its owner when its content changes, so the view that shows it can be
    /// rebuilt. Between BeginUpdate and EndUpdate the changes are reported once, at the end.
    /// </summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private int m_updateCount;
        private bool m_changedDuringUpdate;

        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            BeginUpdate();
            foreach (T item in items)
            {
                Add(item);
            }
            EndUpdate();
        }

        public T FindFirst(Predicate<T> match)
        {
            foreach (T item in this)
            {
                if (match(item))
                {
                    return item;
                }
            }
            return default(T);
        }

        public void BeginUpdate()
        {
            m_updateCount++;
        }

        public void EndUpdate()
        {
            if (m_updateCount > 0)
            {
                m_updateCount--;
            }
            if (m_updateCount == 0 && m_changedDuringUpdate)
            {
                m_changedDuringUpdate = false;
                OnChanged();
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
            if (m_updateCount > 0)
            {
                m_changedDuringUpdate = true;
                return;
            }
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
