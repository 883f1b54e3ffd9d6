using System;
using System.Collections.Generic;

namespace HelperLibrary
{
    /// <summary>
    /// A key and the value filed under it; ordered by key.
    /// </summary>
    [Serializable]
    public class MapItem<TKey, TValue> : IComparable<MapItem<TKey, TValue>>, IComparable
    {
        public MapItem() { }

        public MapItem(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }

        public int CompareTo(MapItem<TKey, TValue> other)
        {
            if (other == null)
            {
                return 1;
            }
            return Comparer<TKey>.Default.Compare(Key, other.Key);
        }

        /// <summary>Compares by key with another MapItem, or with a key.</summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is TKey key)
            {
                return Comparer<TKey>.Default.Compare(Key, key);
            }
            return CompareTo(obj as MapItem<TKey, TValue>);
        }

        public override string ToString()
        {
            return Convert.ToString(Key);
        }
    }

    /// <summary>
    /// A list of <see cref="MapItem{TKey,TValue}"/> kept sorted by key through BinaryAdd, searched by
    /// key with BinarySearch. Keys may repeat. CountChanged is raised whenever items come or go.
    /// </summary>
    [Serializable]
    public class MapArrayList<TKey, TValue> : ArrayList<MapItem<TKey, TValue>>
    {
        /// <summary>Raised after the number of items changed.</summary>
        public event EventHandler CountChanged;

        private readonly object syncRoot = new object();

        public MapArrayList() { }

        public MapArrayList(IEnumerable<MapItem<TKey, TValue>> collection) : base(collection) { }

        /// <summary>An object to lock on while the list is shared between threads.</summary>
        public object SyncRoot
        {
            get { return syncRoot; }
        }

        protected override void OnItemInserted(MapItem<TKey, TValue> item)
        {
            base.OnItemInserted(item);
            CountChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnItemRemoved(MapItem<TKey, TValue> item)
        {
            base.OnItemRemoved(item);
            CountChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Appends the key and value without regard to order.</summary>
        public void Add(TKey key, TValue value)
        {
            Add(new MapItem<TKey, TValue>(key, value));
        }

        /// <summary>Inserts the key and value at their sorted place; returns the index used.</summary>
        public int BinaryAdd(TKey key, TValue value)
        {
            return BinaryAdd(new MapItem<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Finds an item with the key in a list sorted by key. Returns its index, or the bitwise
        /// complement of the index where the key would go when it is absent (as List.BinarySearch).
        /// </summary>
        public int BinarySearch(TKey key)
        {
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            int low = 0;
            int high = Count - 1;
            while (low <= high)
            {
                int middle = low + (high - low) / 2;
                int order = comparer.Compare(this[middle].Key, key);
                if (order == 0)
                {
                    return middle;
                }
                if (order < 0)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle - 1;
                }
            }
            return ~low;
        }

        /// <summary>Sorts the items by key, keeping equal keys in their order.</summary>
        public new void Sort()
        {
            List<MapItem<TKey, TValue>> sorted = new List<MapItem<TKey, TValue>>(this);
            int[] order = new int[sorted.Count];
            for (int i = 0; i < order.Length; i++)
            {
                order[i] = i;
            }
            Comparer<TKey> comparer = Comparer<TKey>.Default;
            Array.Sort(order, (a, b) =>
            {
                int result = comparer.Compare(sorted[a].Key, sorted[b].Key);
                return result != 0 ? result : a.CompareTo(b);
            });
            for (int i = 0; i < order.Length; i++)
            {
                this[i] = sorted[order[i]];
            }
        }
    }
}
