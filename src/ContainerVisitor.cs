/*
 * Accepts HoverTip items into a data source only after checking that each is a BindableComponent
 * in its default state, then gives each the owner, palette, design and canvas of this source
 * before the base class takes it. The overloads for one item, a batch and an indexed insert repeat
 * these same steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static Resources2;

internal sealed class ContainerVisitor : DataSource
{
    private LayoutComponent canvas;

    internal ContainerVisitor(LayoutComponent canvas)
    {
        this.canvas = canvas;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public LayoutComponent Canvas
    {
        get
        {
            return canvas;
        }
    }

    /// <summary>
    /// Throws when the item is null or is not a BindableComponent, since the as-cast yields null in
    /// both cases, and also when its State differs from the default value.
    /// </summary>
    private void ValidateComponent(BindableComponent component)
    {
        if (component == null)
        {
            throw new System.ApplicationException(GetString(-855411933));
        }

        if (component.State != default)
        {
            throw new System.ApplicationException(GetString(-855411846));
        }
    }

    public override void Accept(HoverTip item)
    {
        BindableComponent component = item as BindableComponent;
        ValidateComponent(component);
        item.SetRenderer(Owner);
        item.SetPalette(Palette);
        item.SetDesign(Design);
        item.SetCanvas(Canvas);
        // Every overload subscribes the canvas to the item's change events.
        item.AddChangedHandler(new EventHandler(canvas.OnElementChanged));
        base.Accept(item);
    }

    public override void Accept(IEnumerable<HoverTip> items)
    {
        // Each item is checked and wired before base.Accept sees the batch, so if a later item
        // fails validation the earlier ones stay wired but none of them reach the base.
        foreach (HoverTip item in items)
        {
            BindableComponent component = item as BindableComponent;
            ValidateComponent(component);
            item.SetRenderer(Owner);
            item.SetPalette(Palette);
            item.SetDesign(Design);
            item.SetCanvas(Canvas);
            item.AddChangedHandler(new EventHandler(canvas.OnElementChanged));
        }

        base.Accept(items);
    }

    public override void Accept(System.Int32 index, HoverTip item)
    {
        BindableComponent component = item as BindableComponent;
        ValidateComponent(component);
        item.SetRenderer(Owner);
        item.SetPalette(Palette);
        item.SetDesign(Design);
        item.SetCanvas(Canvas);
        item.AddChangedHandler(new EventHandler(canvas.OnElementChanged));
        base.Accept(index, item);
    }
}
