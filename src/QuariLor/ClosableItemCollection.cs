/*
 * Keeps an ordered list of floating dock windows. Other code can read the list but can change it
 * only through the internal methods here, which add without duplicates, remove, move an item to
 * the end or close every window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;

namespace QuariLor
{
    internal sealed class ClosableItemCollection : ReadOnlyCollection<FloatWindow>
    {
        internal ClosableItemCollection() : base(new List<FloatWindow>())
        {
        }

        /// <summary>
        /// A window already held keeps its index. A new one goes last, so with 2 windows held the
        /// new one gets index 2.
        /// </summary>
        internal int AddOrGetIndex(FloatWindow item)
        {
            if (base.Items.Contains(item))
            {
                return base.Items.IndexOf(item);
            }
            base.Items.Add(item);
            return base.Count - 1;
        }

        internal void CloseAll()
        {
            // Walks from the last index down. If closing a window takes it out of this list, the
            // indexes still to visit stay valid.
            for (int i = base.Count - 1; i >= 0; i--)
            {
                base[i].Close();
            }
        }

        internal void RemoveItem(FloatWindow item)
        {
            base.Items.Remove(item);
        }

        internal void MoveToEnd(FloatWindow item)
        {
            base.Items.Remove(item);
            base.Items.Add(item);
        }
    }
}
