using System;
using System.Collections;
using System.Collections.Generic;

namespace HelperLibrary
{
    /// <summary>
    /// Carries the item that was inserted into or removed from an <see cref="ArrayList{T}"/>.
    /// </summary>
    public class ArrayListEventArgs<T> : EventArgs
    {
        public ArrayListEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }

    /// <summary>
    /// A typed System.Collections.ArrayList: it can be kept sorted (BinaryAdd) and searched by a key
    /// the items compare to (BinarySearch), used as a stack (Push, Pop, StackPeek), and reports
    /// items inserted and removed, also when changed through the untyped ArrayList members.
    /// </summary>
    [Serializable]
    public class ArrayList<T> : ArrayList, IList<T>, IReadOnlyList<T>
    {
        public delegate void ArrayListItemChanged(ArrayListEventArgs<T> e);

        /// <summary>Raised after an item was added or inserted.</summary>
        [field: NonSerialized]
        public event ArrayListItemChanged ItemInserted;

        /// <summary>Raised after an item was removed.</summary>
        [field: NonSerialized]
        public event ArrayListItemChanged ItemRemoved;

        public ArrayList() { }

        public ArrayList(int capacity) : base(capacity) { }

        public ArrayList(IEnumerable<T> collection)
        {
            if (collection != null)
            {
                foreach (T item in collection)
                {
                    base.Insert(Count, item);
                }
            }
        }

        protected virtual void OnItemInserted(T item)
        {
            ItemInserted?.Invoke(new ArrayListEventArgs<T>(item));
        }

        protected virtual void OnItemRemoved(T item)
        {
            ItemRemoved?.Invoke(new ArrayListEventArgs<T>(item));
        }

        public new T this[int index]
        {
            get { return (T)base[index]; }
            set { base[index] = value; }
        }

        public override int Add(object value)
        {
            int index = base.Add((T)value);
            OnItemInserted((T)value);
            return index;
        }

        public void Add(T item)
        {
            Add((object)item);
        }

        public void AddRange(IEnumerable<T> collection)
        {
            foreach (T item in new List<T>(collection))
            {
                Add((object)item);
            }
        }

        public override void AddRange(ICollection c)
        {
            foreach (object item in new ArrayList(c))
            {
                Add(item);
            }
        }

        public override void Insert(int index, object value)
        {
            base.Insert(index, (T)value);
            OnItemInserted((T)value);
        }

        public void Insert(int index, T item)
        {
            Insert(index, (object)item);
        }

        public override void Remove(object obj)
        {
            int index = IndexOf(obj);
            if (index >= 0)
            {
                RemoveAt(index);
            }
        }

        public bool Remove(T item)
        {
            int index = IndexOf((object)item);
            if (index < 0)
            {
                return false;
            }
            RemoveAt(index);
            return true;
        }

        public override void RemoveAt(int index)
        {
            T item = this[index];
            base.RemoveAt(index);
            OnItemRemoved(item);
        }

        /// <summary>Removes every item; ItemRemoved is raised for each.</summary>
        public override void Clear()
        {
            T[] removed = ToArray();
            base.Clear();
            foreach (T item in removed)
            {
                OnItemRemoved(item);
            }
        }

        public int IndexOf(T item)
        {
            return IndexOf((object)item);
        }

        public bool Contains(T item)
        {
            return Contains((object)item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            base.CopyTo(array, arrayIndex);
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        public new IEnumerator<T> GetEnumerator()
        {
            IEnumerator items = base.GetEnumerator();
            while (items.MoveNext())
            {
                yield return (T)items.Current;
            }
        }

        /// <summary>Sorts the items with the comparer given.</summary>
        public void Sort(IComparer<T> comparer)
        {
            Sort(new ComparerAdapter(comparer ?? Comparer<T>.Default));
        }

        public void Sort(Comparison<T> comparison)
        {
            Sort(Comparer<T>.Create(comparison));
        }

        private class ComparerAdapter : IComparer
        {
            private readonly IComparer<T> comparer;

            public ComparerAdapter(IComparer<T> comparer)
            {
                this.comparer = comparer;
            }

            public int Compare(object x, object y)
            {
                return comparer.Compare((T)x, (T)y);
            }
        }

        /// <summary>
        /// Inserts the item at its sorted place (after any equal items), so that a list built only
        /// by BinaryAdd stays sorted and BinarySearch works on it. Returns the index used.
        /// </summary>
        public int BinaryAdd(T item)
        {
            return BinaryAdd(item, Comparer.Default);
        }

        public int BinaryAdd(T item, IComparer comparer)
        {
            comparer = comparer ?? Comparer.Default;
            int low = 0;
            int high = Count;
            while (low < high)
            {
                int middle = low + (high - low) / 2;
                if (comparer.Compare(base[middle], item) <= 0)
                {
                    low = middle + 1;
                }
                else
                {
                    high = middle;
                }
            }
            Insert(low, (object)item);
            return low;
        }

        /// <summary>
        /// Looks through the list in order for an item equal to the given one; returns its index,
        /// or -1 when there is none. Needs no sorting.
        /// </summary>
        public int Search(T item)
        {
            return IndexOf((object)item);
        }

        /// <summary>
        /// Looks through the list in order for an item the comparer finds equal (0) to the given one;
        /// returns its index, or -1 when there is none.
        /// </summary>
        public int Search(T item, IComparer<T> comparer)
        {
            comparer = comparer ?? Comparer<T>.Default;
            for (int i = 0; i < Count; i++)
            {
                if (comparer.Compare(this[i], item) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes repeated items from a sorted list, keeping the first of each run of equal items.
        /// </summary>
        public void RemoveDuplicate()
        {
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = Count - 1; i > 0; i--)
            {
                if (comparer.Equals(this[i], this[i - 1]))
                {
                    RemoveAt(i);
                }
            }
        }

        /// <summary>Puts the item on top of the stack (the end of the list).</summary>
        public void Push(T item)
        {
            Add((object)item);
        }

        /// <summary>Takes the top item off the stack; default(T) when the stack is empty.</summary>
        public T Pop()
        {
            if (Count == 0)
            {
                return default(T);
            }
            T item = this[Count - 1];
            RemoveAt(Count - 1);
            return item;
        }

        /// <summary>The top item of the stack without removing it; default(T) when empty.</summary>
        public T StackPeek()
        {
            return Count == 0 ? default(T) : this[Count - 1];
        }

        public new T[] ToArray()
        {
            T[] array = new T[Count];
            base.CopyTo(array, 0);
            return array;
        }

        /// <summary>A plain copy of the items.</summary>
        public List<T> ToList()
        {
            return new List<T>(ToArray());
        }
    }
}
