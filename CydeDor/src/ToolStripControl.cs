/*
 * Wraps a WinForms ToolStripItem behind IToolStripControl, so callers can set text, state, image,
 * click handlers and child items without touching the strip directly. When created with children,
 * the Items list raises insert and remove events that mirror each change into the drop-down of a
 * menu item or split button. A separator can be placed before the item. After every visibility or
 * separator change, ValidateSeparators hides separators that would sit at the start or end of the
 * owning strip or next to another separator.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using HelperLibrary;
using CydeDor;

namespace CydeDor
{
	#region interface

	public interface IToolStripControl
	{
		string Text { get; set; }
		string ToolTip { get; set; }
		object Tag { get; set; }

		object Control { get; }
		object DropDownControl { get; }
		object ParentControl { get; }

		bool Checked { get; set; }
		bool Visible { get; set; }
		bool BeginSeparator { get; set; }
		bool Enabled { get; set; }

		System.Drawing.Image Image { get; set; }

		event EventHandler Click;

		HelperLibrary.ArrayList<IToolStripControl> Items { get; }

		void Dispose();
	}

	#endregion

	public class ToolStripControlAppItem : IToolStripControl, IDisposable
	{
		#region fields

		protected ToolStripItem control;
		protected ToolStripItem separatorControl;

		protected ArrayList<IToolStripControl> items;

		#endregion
		// --------------------------------------------

		#region constructor

		public ToolStripControlAppItem(bool hasChildren, ToolStripItem control)
		{
			// Without children, items stays null, Items returns null and no drop-down syncing is
			// wired.
			this.control = control;

			if (hasChildren)
			{
				items = new ArrayList<IToolStripControl>();

				Items.ItemInserted += new ArrayList<IToolStripControl>.ArrayListItemChanged(items_ItemInserted);
				Items.ItemRemoved += new ArrayList<IToolStripControl>.ArrayListItemChanged(items_ItemRemoved);
			}
		}

		/// <summary>
		/// Removes the child's ToolStripItem from the drop-down if it is found; each child's
		/// Control must be a ToolStripItem or the cast throws.
		/// </summary>
		private void items_ItemRemoved(ArrayListEventArgs<IToolStripControl> e)
		{
			if (items != null)
			{
				int index;

				ToolStripMenuItem parentItem = control as ToolStripMenuItem;
				if (parentItem != null)
				{
					index = parentItem.DropDown.Items.IndexOf((ToolStripItem)e.Item.Control);
					if (index >= 0)
					{
						parentItem.DropDown.Items.RemoveAt(index);
					}
				}

				ToolStripSplitButton parentSplitItem = control as ToolStripSplitButton;
				if (parentSplitItem != null)
				{
					index = parentSplitItem.DropDown.Items.IndexOf((ToolStripItem)e.Item.Control);
					if (index >= 0)
					{
						parentSplitItem.DropDown.Items.RemoveAt(index);
					}
				}
			}
		}

		/// <summary>
		/// Inserts the child's item into the drop-down at its index in Items, and only when it is
		/// not already there, so a repeated event adds nothing. Parents of other item types ignore
		/// children.
		/// </summary>
		private void items_ItemInserted(ArrayListEventArgs<IToolStripControl> e)
		{
			if (items != null)
			{
				ToolStripMenuItem parentItem = control as ToolStripMenuItem;
				if (parentItem != null)
				{
					if (parentItem.DropDown.Items.IndexOf((ToolStripItem)e.Item.Control) < 0)
					{
						parentItem.DropDown.Items.Insert(Items.IndexOf(e.Item), (ToolStripItem)e.Item.Control);
					}
				}

				ToolStripSplitButton parentSplitItem = control as ToolStripSplitButton;
				if (parentSplitItem != null)
				{
					if (parentSplitItem.DropDown.Items.IndexOf((ToolStripItem)e.Item.Control) < 0)
					{
						parentSplitItem.DropDown.Items.Insert(Items.IndexOf(e.Item), (ToolStripItem)e.Item.Control);
					}
				}
			}
		}

		#endregion
		// --------------------------------------------

		#region Material Interface

		public string Text
		{
			get
			{
				return control.Text;
			}
			set
			{
				if (control.Text != value)
				{
					control.Text = value;
				}
			}
		}

		public string ToolTip
		{
			get
			{
				return control.ToolTipText;
			}
			set
			{
				if (control.ToolTipText != value)
				{
					control.ToolTipText = value;
				}
			}
		}

		public object Tag
		{
			get { return control.Tag; }
			set
			{
				if (control.Tag != value)
				{
					control.Tag = value;
				}
			}
		}

		public object Control
		{
			get { return control; }
		}

		public object DropDownControl
		{
			get
			{
				if (control is ToolStripMenuItem || control is ToolStripSplitButton)
				{
					return control;
				}

				return null;
			}
		}

		public object ParentControl
		{
			get
			{
				if (control.OwnerItem == null)
				{
					return control.Owner;
				}

				return control.OwnerItem;
			}
		}

		public bool Visible
		{
			// Reads Available, the item's own setting, rather than Visible, which is also false
			// while the owner is not shown; the setter compares the same value so get and set
			// agree.
			get { return control.Available; }
			set
			{
				if (Visible != value)
				{
					control.Visible = value;

					ValidateSeparators();
				}
			}
		}

		/// <summary>
		/// Remembers the requested value, while InternalBeginSeparator reports whether a separator
		/// actually shows.
		/// </summary>
		private bool beginSeparator;
		public bool BeginSeparator
		{
			get { return beginSeparator; }
			set
			{
				beginSeparator = value;

				InternalBeginSeparator = value;
			}
		}

		protected bool InternalBeginSeparator
		{
			// True only for a live separator in the same strip as the item that is itself set
			// visible.
			get { return separatorControl != null && separatorControl.IsDisposed == false && ReferenceEquals(separatorControl.Owner, control.Owner) && separatorControl.Available; }
			set
			{
				// A disposed separator is dropped, and one left in another strip after the item
				// moved is disposed, so a fresh one is inserted just before the item in its
				// current owner. With no owner nothing is inserted, and the getter stays false.
				if (InternalBeginSeparator != value)
				{
					if (separatorControl != null && separatorControl.IsDisposed)
					{
						separatorControl = null;
					}

					if (separatorControl != null && ReferenceEquals(separatorControl.Owner, control.Owner) == false)
					{
						separatorControl.Dispose();
						separatorControl = null;
					}

					if (value && separatorControl == null && control.Owner != null)
					{
						int index = control.Owner.Items.IndexOf(control);
						if (index >= 0)
						{
							separatorControl = new ToolStripSeparator();
							control.Owner.Items.Insert(index, separatorControl);
						}
					}

					if (separatorControl != null && separatorControl.Available != value)
					{
						separatorControl.Visible = value;
					}

					ValidateSeparators();
				}
			}
		}

		public bool Enabled
		{
			get { return control.Enabled; }
			set
			{
				if (control.Enabled != value)
				{
					control.Enabled = value;
				}
			}
		}

		public bool Checked
		{
			// Only menu items and buttons carry a check state; other items read false and ignore
			// the setter.
			get
			{
				ToolStripMenuItem menuItem = control as ToolStripMenuItem;
				if (menuItem != null)
				{
					return menuItem.Checked;
				}

				ToolStripButton buttonItem = control as ToolStripButton;

				return buttonItem != null && buttonItem.Checked;
			}
			set
			{
				ToolStripMenuItem menuItem = control as ToolStripMenuItem;
				if (menuItem != null && menuItem.Checked != value)
				{
					menuItem.Checked = value;
					return;
				}

				ToolStripButton buttonItem = control as ToolStripButton;
				if (buttonItem != null && buttonItem.Checked != value)
				{
					buttonItem.Checked = value;
					return;
				}
			}
		}

		public System.Drawing.Image Image
		{
			get { return control.Image; }
			set
			{
				if (control.Image != value)
				{
					control.Image = value;
				}
			}
		}

		public event EventHandler Click
		{
			// On a split button the handler goes to ButtonClick, so it fires for the button part
			// and not for the drop-down arrow.
			add
			{
				ToolStripSplitButton buttonItem = control as ToolStripSplitButton;
				if (buttonItem != null)
				{
					buttonItem.ButtonClick += value;
				}
				else
				{
					control.Click += value;
				}
			}

			remove
			{
				ToolStripSplitButton buttonItem = control as ToolStripSplitButton;
				if (buttonItem != null)
				{
					buttonItem.ButtonClick -= value;
				}
				else
				{
					control.Click -= value;
				}
			}
		}

		public ArrayList<IToolStripControl> Items
		{
			get { return items; }
		}

		public void Dispose()
		{
			// Children are disposed first, then the item and its separator.
			if (items != null)
			{
				foreach (IToolStripControl item in items)
				{
					item.Dispose();
				}
			}

			if (control != null && !control.IsDisposed)
			{
				control.Dispose();
			}

			if (separatorControl != null && !separatorControl.IsDisposed)
			{
				separatorControl.Dispose();
			}
		}

		#endregion
		// --------------------------------------------

		#region protected Methods

		protected void ValidateSeparators()
		{
			// Walks the owner's items and counts visible non-separator items since the last
			// separator. A separator with none before it is hidden, one with some is shown, and
			// each separator is recorded with that count.
			if (control == null || control.Owner == null)
			{
				return;
			}

			// examinar los controles

			int index = 0;
			int itemCount = 0;
			MapArrayList<ToolStripItem, int> separators = new MapArrayList<ToolStripItem, int>();
			foreach (ToolStripItem item in control.Owner.Items)
			{
				if (item is ToolStripSeparator)
				{
					separators.Add(new MapItem<ToolStripItem, int>(item, itemCount));

					if (itemCount== 0)
					{
						if (item.Available)
						{
							item.Visible= false;
						}
					}
					else
					{
						if(item.Available==false)
						{
							item.Visible = true;
						}

						itemCount= 0;
					}
				}
				else
				{
					if (item.Available)
					{
						itemCount++;
					}
				}

				index++;
			}

			// validar el último

			if (itemCount == 0 && separators.Count > 0 && separators[separators.Count - 1].Key.Available)
			{
				// A trailing separator with no visible item after it is hidden.
				separators[separators.Count - 1].Key.Visible = false;
			}

			// validar los del medio

			for (int i = separators.Count - 2; i > 0; i--)
			{
				// Walks back from the second-to-last separator and hides each one when no items
				// lie between it and the next, stopping at the first gap with items; index 0 is
				// left to the first pass. Example: A, sep1, B, sep2, sep3 hides sep3 and then
				// sep2, leaving A, sep1, B.
				if (separators[i + 1].Value != 0)
				{
					break;
				}

				if (separators[i].Key.Available)
				{
					separators[i].Key.Visible = false;
				}
			}
		}

		#endregion

		#region public ToString

		public override string ToString()
		{
			// Shows the wrapped item's caption wherever the wrapper is converted to text.
			return Text;
		}

		#endregion
	}
}
