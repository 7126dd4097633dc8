using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Xunit;

public class SmallClassesTests
{
    [Fact]
    public void NonSelectableControlTakesNoFocusAndResetsToControlLight()
    {
        using (NonSelectableControl control = new NonSelectableControl())
        {
            Assert.False(control.CanSelect);
            Assert.Equal(SystemColors.ControlLight, control.BackColor);
            control.BackColor = Color.Red;
            control.ResetBackColor();
            Assert.Equal(SystemColors.ControlLight, control.BackColor);
        }
    }

    /// <summary>
    /// The category is looked up under a resource base name that is a hidden string, so the lookup
    /// ends where that text is missing.
    /// </summary>
    [Fact]
    public void LocalizedCategoryEndsAtTheMissingResourceTable()
    {
        CategoryAttribute attribute = new LocalizedCategoryAttribute();
        Assert.Throws<MissingManifestResourceException>(() => attribute.Category);
    }
}
