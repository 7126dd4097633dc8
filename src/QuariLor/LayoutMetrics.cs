using System.Drawing;

namespace QuariLor
{
    /// <summary>
    /// Holds fixed pixel sizes only. The constructor adds nothing beyond ImageEffects2.
    /// </summary>
    internal sealed class LayoutMetrics : ImageEffects2
    {
        public LayoutMetrics()
        {
        }

        private Size spacing = new Size(5, 3);

        private Size itemSize = new Size(7, 7);
    }
}
