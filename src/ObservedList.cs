/*
 * Keeps the host components of one anchor in a list, giving each added component that anchor as
 * owner and calling the anchor's change handler after every group add, insert or remove.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using static Resources2;

/// <summary>
/// List whose group methods (AddGroup ...) also set each item's owner and tell the owner after
/// every change; the inherited List methods do neither.
/// </summary>
internal sealed class ObservedList : List<HostComponent>
{
    private Anchor owner;

    internal ObservedList(Anchor owner)
    {
        if (owner == null)
        {
            throw new ArgumentNullException(GetString(-855416109));
        }
        this.owner = owner;
    }

    [Browsable(false)]
    [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public Anchor Owner
    {
        get
        {
            return owner;
        }
    }

    public void AddGroup(HostComponent item)
    {
        item.SetOwner(Owner);
        Add(item);
        Owner.OnItemsChanged();
    }

    /// <summary>
    /// Items is enumerated twice, once for owners and once by AddRange, so it must yield the same
    /// objects each time.
    /// </summary>
    public void AddGroups(IEnumerable<HostComponent> items)
    {
        foreach (HostComponent item in items)
        {
            item.SetOwner(Owner);
        }
        AddRange(items);
        Owner.OnItemsChanged();
    }

    public void InsertGroup(System.Int32 index, HostComponent item)
    {
        item.SetOwner(Owner);
        Insert(index, item);
        Owner.OnItemsChanged();
    }

    /// <summary>
    /// OnItemsChanged runs even when item was not in the list and nothing was removed.
    /// </summary>
    public void RemoveGroup(HostComponent item)
    {
        Remove(item);
        Owner.OnItemsChanged();
    }

    /// <summary>
    /// Hides List.RemoveAll with new, so it throws only when called through an ObservedList
    /// reference; through a List&lt;HostComponent&gt; reference the base method runs.
    /// </summary>
    public new System.Int32 RemoveAll(Predicate<HostComponent> match)
    {
        throw new System.ApplicationException(GetString(-855416280));
    }

    public void RemoveGroupAt(System.Int32 index)
    {
        RemoveAt(index);
        Owner.OnItemsChanged();
    }

    public void RemoveGroupRange(int index, int count)
    {
        RemoveRange(index, count);
        Owner.OnItemsChanged();
    }

    internal void SetOwner(Anchor owner)
    {
        this.owner = owner;
    }
}
