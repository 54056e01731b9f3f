// Stand-in for DevExpress: helpers that register the stand-in controls' dependency properties and
// keep the items of their collections as logical children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress
{
    internal static class Dp
    {
        public static DependencyProperty Reg<TOwner, T>(string name, T defaultValue = default, PropertyChangedCallback changed = null)
            => DependencyProperty.Register(name, typeof(T), typeof(TOwner), new FrameworkPropertyMetadata(defaultValue, changed));

        /// <summary>The owner's own logical children followed by the items of its collections.</summary>
        public static IEnumerator Children(IEnumerator own, params IEnumerable[] collections)
        {
            var all = new List<object>();
            while (own != null && own.MoveNext()) all.Add(own.Current);
            foreach (var c in collections)
                if (c != null) foreach (var o in c) if (o != null) all.Add(o);
            return all.GetEnumerator();
        }
    }

    /// <summary>A collection whose owner adopts each item as a logical child while it holds it, so the
    /// items inherit the owner's DataContext and their names resolve in its name scope.</summary>
    internal class LogicalCollection<T> : ObservableCollection<T>
    {
        readonly Action<object> adopt, release;

        public LogicalCollection(Action<object> adopt, Action<object> release) { this.adopt = adopt; this.release = release; }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); adopt(item); }
        protected override void SetItem(int index, T item) { release(this[index]); base.SetItem(index, item); adopt(item); }
        protected override void RemoveItem(int index) { var old = this[index]; base.RemoveItem(index); release(old); }
        protected override void ClearItems() { while (Count > 0) RemoveItem(Count - 1); }
    }
}
