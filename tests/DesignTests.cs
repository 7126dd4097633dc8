using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using QuariLor;
using Xunit;

public class DesignTests
{
    [Fact]
    public void VerbAddsCellsToTheGroupInOneTransactionEach()
    {
        using (DesignSurface surface = new DesignSurface(typeof(Form)))
        {
            IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            Anchor anchor = new Anchor();
            HostComponent group = (HostComponent)host.CreateComponent(typeof(HostComponent));
            anchor.Items.AddGroup(group);
            int transactions = 0;
            host.TransactionClosed += (s, e) => transactions++;
            DesignerVerb verb = host.GetDesigner(group).Verbs[0];

            verb.Invoke();
            Assert.Equal(1, transactions);
            Alignment first = group.Items[0];
            Assert.True(first.IsDefault);
            Assert.Equal(0, first.Index);
            Assert.Equal(first.Site.Name, first.Text);

            verb.Invoke();
            verb.Invoke();
            Assert.Equal(3, transactions);
            Assert.Equal(new[] { false, false, true }, new[] { group.Items[0].IsSelected, group.Items[1].IsSelected, group.Items[2].IsSelected });
            Assert.Equal(2, group.Items[2].Index);
            Assert.False(group.Items[2].IsDefault);
            Assert.Contains(group.Items[2], State.Get<ItemLayout>(anchor, "layout").GetCells());

            HostComponent loose = (HostComponent)host.CreateComponent(typeof(HostComponent));
            host.GetDesigner(loose).Verbs[0].Invoke();
            Assert.Equal(4, transactions);
            Assert.Single(loose.Items);
        }
    }

    [Fact]
    public void SettingsShowTheConverterText()
    {
        TypeConverter converter = TypeDescriptor.GetConverter(new StyleSettings());
        Assert.IsType<ExpandableValueConverter>(converter);
        Assert.Equal(Resources2.GetString(-855414923), converter.ConvertToString(new StyleSettings()));
        Assert.True(converter.GetPropertiesSupported());
        Assert.IsType<ExpandableValueConverter>(TypeDescriptor.GetConverter(typeof(ControlOptions)));
        Assert.IsType<ExpandableValueConverter>(TypeDescriptor.GetConverter(typeof(DesignSettings)));
        Assert.IsType<ExpandableValueConverter>(TypeDescriptor.GetConverter(typeof(ThemeSettings)));
        Assert.IsType<ExpandableValueConverter>(TypeDescriptor.GetConverter(typeof(LayoutSettings)));

        DesignSettings settings = new DesignSettings();
        PropertyDescriptor menuFont = TypeDescriptor.GetProperties(settings)["MenuFont"];
        Assert.False(menuFont.ShouldSerializeValue(settings));
        settings.MenuFont = new Font(FontFamily.GenericSerif, 20f);
        Assert.True(menuFont.ShouldSerializeValue(settings));
        menuFont.ResetValue(settings);
        Assert.Equal(SystemFonts.MenuFont, settings.MenuFont);
    }

    [Fact]
    public void ObservedListSetsOwnersTellsTheAnchorAndRefusesRemoveAll()
    {
        Anchor anchor = new Anchor { Size = new Size(100, 30) };
        Alignment cell = new Alignment();
        BindableComponent item = new BindableComponent();
        cell.Items.AddItem(item);
        HostComponent first = new HostComponent(), second = new HostComponent();
        first.Items.Add(cell);
        anchor.Items.AddGroup(first);
        Assert.Same(anchor, first.Owner);
        Assert.Same(anchor, item.Owner);
        Assert.Same(first, item.Panel);
        Assert.Equal(anchor.ClientRectangle, first.Bounds);
        anchor.Items.InsertGroup(0, second);
        Assert.Same(anchor, second.Owner);
        anchor.Items.RemoveGroup(first);
        Assert.Equal(new[] { second }, State.Get<ItemLayout>(anchor, "layout").GetGroups());
        Assert.Throws<ApplicationException>(() => anchor.Items.RemoveAll(group => true));
        Assert.Single(anchor.Items);
        Assert.Throws<ArgumentNullException>(() => new StyleComponent(null));
    }

    [Fact]
    public void PopupArgsPassACancelToTheWrappedArgs()
    {
        Anchor anchor = new Anchor();
        BindableComponent item = new BindableComponent();
        item.SetRenderer(anchor);
        PopupEventArgs original = new PopupEventArgs(anchor, anchor, false, new Size(10, 10));
        RibbonPopupEventArgs args = new RibbonPopupEventArgs(item, original);
        args.SetCancel(true);
        Assert.True(original.Cancel);
        Assert.True(args.GetCancelled());
        original.Cancel = false;
        Assert.False(args.GetCancelled());
        Assert.Same(anchor, new RibbonPopupEventArgs(item).AssociatedControl);
    }

    [Fact]
    public void DataSourcePassesContextOnEveryAddAndMeasuresItsItems()
    {
        Anchor anchor = new Anchor();
        HostComponent group = new HostComponent();
        Alignment cell = new Alignment();
        DataSource items = cell.Items;
        items.SetRenderer(anchor);
        items.SetPanel(group);
        BindableComponent a = new BindableComponent(), b = new BindableComponent(), c = new BindableComponent { Visible = false };
        items.AddItem(a);
        ((System.Collections.IList)items).Insert(0, b);
        Assert.Equal(-1, ((System.Collections.IList)items).Add("not an item"));
        items.AddItem(new[] { c });
        foreach (HoverTip item in items)
        {
            Assert.Same(anchor, item.Owner);
            Assert.Same(group, item.Panel);
            Assert.Same(cell, item.Group);
        }
        a.SetBounds(new Rectangle(20, 30, 10, 10));
        b.SetBounds(new Rectangle(50, 35, 40, 20));
        c.SetBounds(new Rectangle(0, 0, 200, 200));
        Assert.Equal(Rectangle.FromLTRB(0, 0, 90, 55), items.GetBounds());
        Assert.Equal(Rectangle.FromLTRB(0, 0, 200, 200), items.GetBounds(items));
        items.LayoutItems(new[] { a, b }, new Point(100, 0));
        Assert.Equal(new Point(100, 0), a.Bounds.Location);
        Assert.Equal(new Point(130, 5), b.Bounds.Location);
        Assert.Equal(0, new DataSource().GetWidth());
    }

    [Fact]
    public void CompactListKeepsItsOwnerItemsContext()
    {
        Anchor anchor = new Anchor();
        BindableComponent owner = new BindableComponent();
        owner.SetRenderer(anchor);
        owner.SetPanel(new HostComponent());
        CompactLayoutHandler children = new CompactLayoutHandler(owner);
        BindableComponent child = new BindableComponent();
        children.AddItem(child);
        Assert.Same(anchor, child.Owner);
        Assert.Same(owner.Panel, child.Panel);
        Assert.Equal(ItemMode.Compact, child.Mode);
        Assert.Same(owner, children.OwnerItem());
    }
}
