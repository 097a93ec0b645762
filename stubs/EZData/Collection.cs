// Small working replacement for EZData, written for this client; not the original library.
using System.Collections;
using System.Collections.Generic;

namespace EZData
{
    /// <summary>
    /// A bindable list of items. It holds its items in order; nothing is drawn from it here.
    /// </summary>
    public class Collection<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();

        /// <summary>
        /// The tree only passes false (no automatic selection); nothing here selects items, so the
        /// flag needs no storing.
        /// </summary>
        public Collection(bool autoSelect)
        {
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public bool Remove(T item)
        {
            return _items.Remove(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
