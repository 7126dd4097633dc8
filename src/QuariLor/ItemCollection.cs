using System.Collections.Generic;
using System.Collections.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;

namespace QuariLor
{
	internal sealed class ItemCollection : ReadOnlyCollection<DockPane>
	{
		internal ItemCollection()
			: base(new List<DockPane>())
		{
		}

		/// <summary>
		/// A duplicate is not added again; its existing index is returned.
		/// </summary>
		internal int AddOrGetIndex(DockPane pane)
		{
			if (Items.Contains(pane))
			{
				return Items.IndexOf(pane);
			}
			Items.Add(pane);
			return base.Count - 1;
		}

		internal void InsertIfAbsent(DockPane pane, int index)
		{
			// Only existing positions 0..Count-1 are accepted, so appending at Count or inserting
			// into an empty list does nothing.
			if (index >= 0 && index <= Items.Count - 1 && !Contains(pane))
			{
				Items.Insert(index, pane);
			}
		}

		internal void DisposeAll()
		{
			bool? snapshot = StateFlags.GetSnapshotDispose();
			// A null value counts as false.
			if (snapshot.GetValueOrDefault() && snapshot.HasValue)
			{
				// Snapshot and reverse walk both keep the loop valid if Dispose removes the pane from
				// this collection.
				List<DockPane> list = new List<DockPane>(Items);
				foreach (DockPane item in list)
				{
					item.Dispose();
				}
				list.Clear();
			}
			else
			{
				for (int i = base.Count - 1; i >= 0; i--)
				{
					base[i].Dispose();
				}
			}
		}

		internal void RemoveItem(DockPane pane)
		{
			Items.Remove(pane);
		}
	}
}
