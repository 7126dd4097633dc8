/*
 * Offers a drop-down editor for a DockAreas flags value in a property grid. EditValue loads the
 * current value into a picker control and shows it through the Windows Forms editor service. It
 * then reads the result back from the picker's toggle buttons. The picker lays out six toggle
 * buttons, one per dock area: a floating bar across the top, then left, right, top and bottom
 * edges around a central document button.
 */
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;

internal sealed partial class DockAreaEditor : System.Drawing.Design.UITypeEditor
{
    /// <summary>
    /// Created on the first edit and reused for every later edit through this editor instance.
    /// </summary>
    private DockAreaPicker picker;

    /// <summary>
    /// DropDown makes the property grid show an arrow button that calls EditValue.
    /// </summary>
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
    {
        return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
    }

    /// <summary>
    /// Always returns a DockAreas value built from the buttons, so any bits outside the six areas
    /// in the incoming value are dropped.
    /// </summary>
    public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
    {
        if (picker == null)
        {
            picker = new DockAreaPicker();
        }

        // Unboxes value directly, so it must be a boxed DockAreas; any other type throws
        // InvalidCastException.
        picker.SelectedAreas((DockAreas)value);

        IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        // DropDownControl returns only after the drop-down closes, so the buttons hold the user's
        // final choice when read below.
        service.DropDownControl(picker);
        return picker.SelectedAreas();

    }

    private sealed partial class DockAreaPicker : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.CheckBox floatButton;
        private System.Windows.Forms.CheckBox dockLeftButton;
        private System.Windows.Forms.CheckBox dockRightButton;
        private System.Windows.Forms.CheckBox dockTopButton;
        private System.Windows.Forms.CheckBox dockBottomButton;
        private System.Windows.Forms.CheckBox documentButton;

        /// <summary>
        /// Holds the value last set or read; the getter rebuilds it from the buttons each time, so
        /// button state is the real source.
        /// </summary>
        private DockAreas selectedAreas;

        public DockAreaPicker()
        {
            floatButton = new System.Windows.Forms.CheckBox();
            dockLeftButton = new System.Windows.Forms.CheckBox();
            dockRightButton = new System.Windows.Forms.CheckBox();
            dockTopButton = new System.Windows.Forms.CheckBox();
            dockBottomButton = new System.Windows.Forms.CheckBox();
            documentButton = new System.Windows.Forms.CheckBox();

            SuspendLayout();

            // Top
            floatButton.Appearance = System.Windows.Forms.Appearance.Button;
            floatButton.Dock = DockStyle.Top;
            floatButton.Height = 24;
            // Only the floating bar carries text; the edge and document buttons show their area by
            // position alone.
            floatButton.Text = StringResources.FloatButtonText();
            floatButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            floatButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Left
            dockLeftButton.Appearance = System.Windows.Forms.Appearance.Button;
            dockLeftButton.Dock = DockStyle.Left;
            dockLeftButton.Width = 24;
            dockLeftButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Right
            dockRightButton.Appearance = System.Windows.Forms.Appearance.Button;
            dockRightButton.Dock = DockStyle.Right;
            dockRightButton.Width = 24;
            dockRightButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            dockTopButton.Appearance = System.Windows.Forms.Appearance.Button;
            dockTopButton.Dock = DockStyle.Top;
            dockTopButton.Height = 24;
            dockTopButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Bottom
            dockBottomButton.Appearance = System.Windows.Forms.Appearance.Button;
            dockBottomButton.Dock = DockStyle.Bottom;
            dockBottomButton.Height = 24;
            dockBottomButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Center
            documentButton.Appearance = System.Windows.Forms.Appearance.Button;
            documentButton.Dock = DockStyle.Fill;
            documentButton.FlatStyle = System.Windows.Forms.FlatStyle.System;

            // Docking runs from the last control in this array to the first, so floatButton claims
            // the full width first and documentButton, listed first, fills what is left.
            Controls.AddRange(new System.Windows.Forms.Control[] { documentButton, dockBottomButton, dockTopButton, dockRightButton, dockLeftButton, floatButton });

            // With the 24-pixel bars this leaves documentButton 112 by 72 pixels.
            Size = new System.Drawing.Size(160, 144);
            BackColor = System.Drawing.SystemColors.Control;

            ResumeLayout();
        }

        /// <summary>
        /// The areas whose buttons are pressed.
        /// </summary>
        public DockAreas SelectedAreas()
        {
            // Clearing to zero first means a released button removes its area; with only Float and
            // Document pressed this returns Float | Document.
            selectedAreas = 0;
            if (floatButton.Checked) selectedAreas |= DockAreas.Float;
            if (dockLeftButton.Checked) selectedAreas |= DockAreas.DockLeft;
            if (dockRightButton.Checked) selectedAreas |= DockAreas.DockRight;
            if (dockTopButton.Checked) selectedAreas |= DockAreas.DockTop;
            if (dockBottomButton.Checked) selectedAreas |= DockAreas.DockBottom;
            if (documentButton.Checked) selectedAreas |= DockAreas.Document;
            return selectedAreas;
        }

        /// <summary>
        /// Presses the button of each area in value and releases the others.
        /// </summary>
        public void SelectedAreas(DockAreas value)
        {
            selectedAreas = value;
            // Each button tests its own bit, so DockLeft | DockRight presses the left and right
            // buttons and releases the other four.
            floatButton.Checked = (value & DockAreas.Float) != 0;
            dockLeftButton.Checked = (value & DockAreas.DockLeft) != 0;
            dockRightButton.Checked = (value & DockAreas.DockRight) != 0;
            dockTopButton.Checked = (value & DockAreas.DockTop) != 0;
            dockBottomButton.Checked = (value & DockAreas.DockBottom) != 0;
            documentButton.Checked = (value & DockAreas.Document) != 0;
        }
    }
}
