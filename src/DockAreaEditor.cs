using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

internal sealed partial class DockAreaEditor : System.Drawing.Design.UITypeEditor
{
    /// <summary>
    /// Created on first edit and reused for every later edit through this editor instance.
    /// </summary>
    private DockAreaPicker DockingDropDown;

    /// <summary>
    /// DropDown makes the property grid show an arrow button that opens the picker below the value.
    /// </summary>
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
        return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
    }

    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
        if (DockingDropDown == null)
        {
            DockingDropDown = new DockAreaPicker();
        }

        // Loads the current value into the picker before it is shown; value must be a boxed
        // DockAreas.
        DockingDropDown.SelectedAreas((DockAreas)value);

        IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        // Blocks until the drop-down closes, so the next line reads the edited selection.
        service.DropDownControl(DockingDropDown);
        return DockingDropDown.SelectedAreas();

    }

    private sealed partial class DockAreaPicker : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.CheckBox ControlTop;
        private System.Windows.Forms.CheckBox ControlLeft;
        private System.Windows.Forms.CheckBox ControlRight;
        private System.Windows.Forms.CheckBox ControlBottom;
        private System.Windows.Forms.CheckBox Document;
        private System.Windows.Forms.CheckBox ControlCenter;

        private DockAreas selectedAreas;

        public DockAreaPicker()
        {
            ControlTop = new System.Windows.Forms.CheckBox();
            ControlLeft = new System.Windows.Forms.CheckBox();
            ControlRight = new System.Windows.Forms.CheckBox();
            ControlBottom = new System.Windows.Forms.CheckBox();
            Document = new System.Windows.Forms.CheckBox();
            ControlCenter = new System.Windows.Forms.CheckBox();

            // Layout is held until every bar has its dock and size, so it is computed once.
            SuspendLayout();

            // Top
            ControlTop.Appearance = System.Windows.Forms.Appearance.Button;
            ControlTop.Dock = DockStyle.Top;
            ControlTop.Height = 24;
            ControlTop.Text = StringResources.TopButtonText();
            ControlTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ControlTop.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Left
            ControlLeft.Appearance = System.Windows.Forms.Appearance.Button;
            ControlLeft.Dock = DockStyle.Left;
            ControlLeft.Width = 24;
            ControlLeft.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Right
            ControlRight.Appearance = System.Windows.Forms.Appearance.Button;
            ControlRight.Dock = DockStyle.Right;
            ControlRight.Width = 24;
            ControlRight.FlatStyle = System.Windows.Forms.FlatStyle.System;

            ControlBottom.Appearance = System.Windows.Forms.Appearance.Button;
            ControlBottom.Dock = DockStyle.Top;
            ControlBottom.Height = 24;
            ControlBottom.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Bottom
            Document.Appearance = System.Windows.Forms.Appearance.Button;
            Document.Dock = DockStyle.Bottom;
            Document.Height = 24;
            Document.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Center
            ControlCenter.Appearance = System.Windows.Forms.Appearance.Button;
            ControlCenter.Dock = DockStyle.Fill;
            ControlCenter.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Docking runs from the last control in this array to the first, so ControlTop claims
            // the full width first and ControlCenter, listed first, fills what is left.
            Controls.AddRange(new System.Windows.Forms.Control[] { ControlCenter, Document, ControlBottom, ControlRight, ControlLeft, ControlTop });

            // With the 24-pixel bars this leaves ControlCenter 112 by 72 pixels.
            Size = new System.Drawing.Size(160, 144);
            BackColor = System.Drawing.SystemColors.Control;

            ResumeLayout();
        }

        /// <summary>
        /// The areas whose buttons are pressed.
        /// </summary>
        public DockAreas SelectedAreas()
        {
            selectedAreas = 0;
            if (ControlTop.Checked) selectedAreas |= DockAreas.Float;
            if (ControlLeft.Checked) selectedAreas |= DockAreas.DockLeft;
            if (ControlRight.Checked) selectedAreas |= DockAreas.DockRight;
            if (ControlBottom.Checked) selectedAreas |= DockAreas.DockTop;
            if (Document.Checked) selectedAreas |= DockAreas.DockBottom;
            if (ControlCenter.Checked) selectedAreas |= DockAreas.Document;
            return selectedAreas;
        }

        /// <summary>
        /// Presses the button of each area in value and releases the others.
        /// </summary>
        public void SelectedAreas(DockAreas value)
        {
            selectedAreas = value;
            ControlTop.Checked = (value & DockAreas.Float) != 0;
            ControlLeft.Checked = (value & DockAreas.DockLeft) != 0;
            ControlRight.Checked = (value & DockAreas.DockRight) != 0;
            ControlBottom.Checked = (value & DockAreas.DockTop) != 0;
            Document.Checked = (value & DockAreas.DockBottom) != 0;
            ControlCenter.Checked = (value & DockAreas.Document) != 0;
        }
    }
}
