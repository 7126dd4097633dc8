using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;
using QuariLor;
using Xunit;

public class AboutFormTests
{
    [Fact]
    public void ShowsVersionAndOkCloses()
    {
        AboutForm form = new AboutForm();
        form.Show();
        Screens.Pump();
        Assert.True(form.Visible);
        Assert.Contains(form.Controls.OfType<KryptonLabel>(), label => label.Text.EndsWith(Application.ProductVersion));
        form.Controls.OfType<KryptonButton>().Single().PerformClick();
        Screens.Pump();
        Assert.True(form.IsDisposed);
    }
}
