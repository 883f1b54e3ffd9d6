using System;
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
	/// A List that can be kept sorted (BinaryAdd), used as a stack (Push, Pop, StackPeek) and that
	/// reports items inserted and removed through its own Add/Insert/Remove/Clear members.
	/// </summary>
	[Serializable]
	public class ArrayList<T> : List<T>
	{
		public delegate void ArrayListItemChanged(ArrayListEventArgs<T> e);

		/// <summary>Raised after an item was added or inserted.</summary>
		public event ArrayListItemChanged ItemInserted;

		/// <summary>Raised after an item was removed.</summary>
		public event ArrayListItemChanged ItemRemoved;

		public ArrayList() { }

		public ArrayList(int capacity) : base(capacity) { }

		public ArrayList(IEnumerable<T> collection) : base(collection) { }

		protected virtual void OnItemInserted(T item)
		{
			ItemInserted?.Invoke(new ArrayListEventArgs<T>(item));
		}

		protected virtual void OnItemRemoved(T item)
		{
			ItemRemoved?.Invoke(new ArrayListEventArgs<T>(item));
		}

		public new void Add(T item)
		{
			base.Add(item);
			OnItemInserted(item);
		}

		public new void AddRange(IEnumerable<T> collection)
		{
			foreach (T item in new List<T>(collection))
			{
				Add(item);
			}
		}

		public new void Insert(int index, T item)
		{
			base.Insert(index, item);
			OnItemInserted(item);
		}

		public new bool Remove(T item)
		{
			bool removed = base.Remove(item);
			if (removed)
			{
				OnItemRemoved(item);
			}
			return removed;
		}

		public new void RemoveAt(int index)
		{
			T item = this[index];
			base.RemoveAt(index);
			OnItemRemoved(item);
		}

		/// <summary>Removes every item; ItemRemoved is raised for each.</summary>
		public new void Clear()
		{
			T[] removed = ToArray();
			base.Clear();
			foreach (T item in removed)
			{
				OnItemRemoved(item);
			}
		}

		/// <summary>
		/// Inserts the item at its sorted place (after any equal items), so that a list built only
		/// by BinaryAdd stays sorted and BinarySearch works on it. Returns the index used.
		/// </summary>
		public int BinaryAdd(T item)
		{
			return BinaryAdd(item, Comparer<T>.Default);
		}

		public int BinaryAdd(T item, IComparer<T> comparer)
		{
			int index = UpperBound(item, comparer ?? Comparer<T>.Default);
			Insert(index, item);
			return index;
		}

		private int UpperBound(T item, IComparer<T> comparer)
		{
			int low = 0;
			int high = Count;
			while (low < high)
			{
				int middle = low + (high - low) / 2;
				if (comparer.Compare(this[middle], item) <= 0)
				{
					low = middle + 1;
				}
				else
				{
					high = middle;
				}
			}
			return low;
		}

		/// <summary>
		/// Looks through the list in order for an item equal to the given one; returns its index,
		/// or -1 when there is none. Needs no sorting.
		/// </summary>
		public int Search(T item)
		{
			return IndexOf(item);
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
			Add(item);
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

		/// <summary>A plain copy of the items.</summary>
		public List<T> ToList()
		{
			return new List<T>(this);
		}
	}
}
