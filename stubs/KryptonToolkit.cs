// Stand-in for Krypton.Toolkit: the package is not served by the package registry, so this is a small
// working replacement of only the parts that QuariLor.AboutForm sets, built on plain WinForms controls.
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public enum PaletteRelativeAlign
    {
        Near,
        Center,
        Far
    }

    /// <summary>
    /// The text values of a control; the text set here is the text the control shows.
    /// </summary>
    public sealed class ControlValues
    {
        private readonly Control owner;

        internal ControlValues(Control owner)
        {
            this.owner = owner;
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ControlValues(this);
        }

        public ControlValues Values { get; }

        public float CornerRoundingRadius { get; set; }
    }

    /// <summary>
    /// Short text settings of a label: its font and its horizontal alignment.
    /// </summary>
    public sealed class LabelTextSettings
    {
        private readonly Label owner;
        private PaletteRelativeAlign multiLineH;

        internal LabelTextSettings(Label owner)
        {
            this.owner = owner;
        }

        public Font Font
        {
            get { return owner.Font; }
            set { owner.Font = value; }
        }

        public PaletteRelativeAlign MultiLineH
        {
            get { return multiLineH; }
            set
            {
                multiLineH = value;
                owner.TextAlign = value == PaletteRelativeAlign.Far ? ContentAlignment.TopRight
                    : value == PaletteRelativeAlign.Center ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;
            }
        }
    }

    public sealed class LabelStateSettings
    {
        internal LabelStateSettings(Label owner)
        {
            ShortText = new LabelTextSettings(owner);
        }

        public LabelTextSettings ShortText { get; }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            Values = new ControlValues(this);
            StateCommon = new LabelStateSettings(this);
        }

        public ControlValues Values { get; }

        public LabelStateSettings StateCommon { get; }
    }
}
