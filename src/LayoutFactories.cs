using System.Windows.Forms;

/// <summary>
/// Each nested factory returns a new object on every call and caches nothing.
/// </summary>
sealed class LayoutFactories : ToolStripRendererBase {
    private sealed class DockContentFactory : DockFactoryRegistry.IContentWindowFactory {
        public ContentWindow CreateContentWindow(DockContainer container, WeifenLuo.WinFormsUI.Docking.DockState state) {
            return new ContentWindow(container, state);
        }
    }

    private sealed class ContentWrapperFactory : DockFactoryRegistry.IDockTabFactory {
        public DockContainer.DockTabSet CreateTab(ToolStripRendererBase renderer) {
            return new ContentWrapper(renderer);
        }
        internal sealed class ContentWrapper : DockContainer.DockTabSet, DockContainer.IWrapper {
            private ToolStripRendererBase renderer;
            public ContentWrapper(ToolStripRendererBase renderer) {
                this.renderer = renderer;
            }
        }
    }

    private sealed class DockStyleFactory : DockFactoryRegistry.IPanelLayoutFactory {
        public DockContainer.PanelLayoutSet CreatePanelLayout(System.Windows.Forms.DockStyle dock, ToolStripRendererBase renderer) {
            return new DockStyleBinding(dock, renderer);
        }
        internal sealed class DockStyleBinding : DockContainer.PanelLayoutSet, DockContainer.IWrapper {
            private System.Windows.Forms.DockStyle dock;
            private ToolStripRendererBase renderer;
            public DockStyleBinding(System.Windows.Forms.DockStyle dock, ToolStripRendererBase renderer) {
                this.dock = dock;
                this.renderer = renderer;
            }
        }
    }

    private sealed class DefaultFactory : DockFactoryRegistry.IAutoHideStripFactory {
        /// <summary>
        /// The info argument is ignored. Every strip starts from the default constructor.
        /// </summary>
        public AutoHideStrip CreateAutoHideStrip(AutoHideInfo info) {
            return new AutoHideStrip();
        }
    }
}
