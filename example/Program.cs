using System;
using System.Drawing;
using System.Windows.Forms;
using QuariLor;

/// <summary>
/// Shows the library's controls in one window: an anchor with a group whose cell holds a label, a
/// drop-down button, a colour swatch, a pair of buttons and a toolbar; a bordered combo box; and a
/// button that opens the about form.
/// </summary>
internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        Form form = new Form { Text = "QuariLor example", ClientSize = new Size(520, 160) };

        Anchor anchor = new Anchor { Dock = DockStyle.Top, Height = 60 };
        BindableComponent menu = new BindableComponent { Text = "Menu", Style = ButtonStyle.DropDown, TipText = "Opens a few items" };
        menu.Items.AddItem(new BindableComponent { Text = "New" });
        menu.Items.AddItem(new BindableComponent { Text = "Open" });
        menu.Items.AddItem(new BindableComponent { Text = "Save" });
        ColorSwatch swatch = new ColorSwatch();
        swatch.SetColor(Color.SteelBlue);
        StyledComponent pair = new StyledComponent();
        pair.Children.AddItem(new BindableComponent { Text = "Left" });
        pair.Children.AddItem(new BindableComponent { Text = "Right" });
        DropDownHostItem toolbar = new DropDownHostItem(anchor);
        toolbar.OverflowItems.AddItem(new BindableComponent { Text = "Cut" });
        toolbar.OverflowItems.AddItem(new BindableComponent { Text = "Copy" });
        toolbar.DropDownMenuItems.AddItem(new BindableComponent { Text = "Paste" });

        Alignment cell = new Alignment { Text = "Home" };
        cell.Items.AddItem(new HoverTip[] { new LabelItem { Text = "Edit:" }, menu, swatch, pair, toolbar });
        HostComponent group = new HostComponent();
        group.Items.Add(cell);

        BorderedComboBox combo = new BorderedComboBox { Location = new Point(12, 76), Width = 160, BorderColor = Color.SteelBlue };
        combo.Items.AddRange(new object[] { "First", "Second", "Third" });
        Button about = new Button { Text = "About", Location = new Point(190, 75), Width = 90 };
        about.Click += (sender, e) => new AboutForm().ShowDialog(form);

        form.Controls.Add(anchor);
        form.Controls.Add(combo);
        form.Controls.Add(about);
        anchor.Items.AddGroup(group);
        Application.Run(form);
    }
}
