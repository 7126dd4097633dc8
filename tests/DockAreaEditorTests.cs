using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

public class DockAreaEditorTests
{
    /// <summary>
    /// Plays the property grid: shows the picker, checks what its buttons show, then presses one.
    /// </summary>
    private sealed class EditorService : IWindowsFormsEditorService, IServiceProvider
    {
        public string[] InitiallyChecked;

        public object GetService(Type serviceType)
        {
            return this;
        }

        public void DropDownControl(Control control)
        {
            CheckBox[] buttons = control.Controls.OfType<CheckBox>().ToArray();
            Assert.Equal(6, buttons.Length);
            InitiallyChecked = buttons.Where(b => b.Checked).Select(b => b.Dock + b.Text).ToArray();
            buttons.Single(b => b.Dock == DockStyle.Bottom).Checked = true;
            buttons.Single(b => b.Dock == DockStyle.Fill).Checked = true;
        }

        public void CloseDropDown()
        {
        }

        public DialogResult ShowDialog(Form dialog)
        {
            return DialogResult.None;
        }
    }

    [Fact]
    public void PickerShowsValueAndReadsBackItsButtons()
    {
        EditorService service = new EditorService();
        DockAreaEditor editor = new DockAreaEditor();
        object result = editor.EditValue(null, service, DockAreas.DockTop | DockAreas.Float);
        Assert.Equal(new[] { "Top", "TopFloat" }, service.InitiallyChecked.OrderBy(p => p));
        Assert.Equal(DockAreas.DockTop | DockAreas.Float | DockAreas.DockBottom | DockAreas.Document, (DockAreas)result);
    }
}
