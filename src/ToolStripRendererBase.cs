/*
 * Swaps tool strips over to a configured renderer and adjusts a rule object, keeping snapshots so
 * Restore can undo both. Attach records each strip's render mode and renderer the first time it is
 * seen, installs the renderer, and, when aw.aaw() is true, re-sets every nested drop-down's owner
 * item. Apply checks the context and the rule, then saves and overwrites rule.dns and rule.dog.
 * Restore writes these back, resets every snapshotted strip and the global ToolStripManager
 * renderer, and clears the strip snapshots. CaptureGlobalRenderer must run before Restore for the
 * global reset to mean anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

internal abstract class ToolStripRendererBase : Component
{
    protected ToolStripRendererBase()
    {
        // The context is set only here, so GetContext is non-null after construction.
        this.SetContext(new ly());
    }

    public eq GetPrimaryProvider()
    {
        return primaryProvider;
    }

    protected void SetPrimaryProvider(eq value)
    {
        primaryProvider = value;
    }

    public AppState GetSecondaryProvider()
    {
        return secondaryProvider;
    }

    protected void SetSecondaryProvider(AppState value)
    {
        secondaryProvider = value;
    }

    public dq GetTertiaryProvider()
    {
        return tertiaryProvider;
    }

    protected void SetTertiaryProvider(dq value)
    {
        tertiaryProvider = value;
    }

    public BrushFactory GetQuaternaryProvider()
    {
        return quaternaryProvider;
    }

    protected void SetQuaternaryProvider(BrushFactory value)
    {
        quaternaryProvider = value;
    }

    protected ToolStripRenderer GetRenderer()
    {
        return renderer;
    }

    protected void SetRenderer(ToolStripRenderer value)
    {
        renderer = value;
    }

    public void Attach(ToolStrip toolStrip)
    {
        if (toolStrip == null)
        {
            return;
        }
        // Saves the mode and renderer before replacing them; attaching the same strip twice
        // keeps the first snapshot, so Restore returns it to the state from before the first
        // attach.
        if (!savedRenderers.ContainsKey(toolStrip))
        {
            savedRenderers[toolStrip] = new KeyValuePair<ToolStripRenderMode, ToolStripRenderer>(toolStrip.RenderMode, toolStrip.Renderer);
        }
        if (GetRenderer() != null)
        {
            toolStrip.Renderer = GetRenderer();
        }
        // This step only runs when aw.aaw() returns true, and it only covers drop-down items on
        // the strip itself; nested ones are handled by the recursion below.
        if (aw.aaw())
        {
            IEnumerable<ToolStripDropDownItem> enumerable = toolStrip.Items.OfType<ToolStripDropDownItem>();
            foreach (ToolStripDropDownItem toolStripDropDownItem in enumerable)
            {
                RefreshDropDown(toolStripDropDownItem);
            }
        }
    }

    private void RefreshDropDown(ToolStripDropDownItem toolStripDropDownItem)
    {
        ToolStripItem ownerItem = toolStripDropDownItem.DropDown.OwnerItem;
        // Clearing the owner item and setting it back makes the drop-down go through owner
        // assignment again. The method then recurses into every nested drop-down item.
        toolStripDropDownItem.DropDown.OwnerItem = null;
        toolStripDropDownItem.DropDown.OwnerItem = ownerItem;
        foreach (ToolStripDropDownItem item in toolStripDropDownItem.DropDownItems.OfType<ToolStripDropDownItem>())
        {
            RefreshDropDown(item);
        }
    }

    public void CaptureGlobalRenderer()
    {
        savedGlobalRenderer = new KeyValuePair<ToolStripManagerRenderMode, ToolStripRenderer>(ToolStripManager.RenderMode, ToolStripManager.Renderer);
    }

    public ld GetRecorder()
    {
        return recorder;
    }

    public bool IsActive()
    {
        return active;
    }

    protected void SetActive(bool value)
    {
        active = value;
    }

    public void Apply(bg rule)
    {
        // All the context members must be present. The checks below also require the rule to have
        // empty collections and a zero count. Every check runs before anything is written, so a
        // throw leaves the rule unchanged.
        if (GetContext().enz() == null || GetContext().eoa() == null || GetContext().eoe() == null || GetContext().eod() == null || GetContext().enx() == null || GetContext().dfz() == null || GetContext().ent() == null || GetContext().eny() == null || GetContext().enw() == null || GetContext().env() == null || GetContext().eob() == null || GetContext().eoc() == null || GetContext().enu() == null)
        {
            throw new InvalidOperationException(gv.bri());
        }
        if (rule.eaa().Count > 0)
        {
            throw new InvalidOperationException(gv.brk());
        }
        if (rule.eaf().Count > 0)
        {
            throw new InvalidOperationException(gv.brh());
        }
        if (rule.dzu().ehr() > 0)
        {
            throw new InvalidOperationException(gv.brg());
        }
        // When there is no secondary provider, rule.dns is neither saved nor replaced. Restore
        // mirrors this by restoring dns only when a provider is set.
        if (GetSecondaryProvider() == null)
        {
            rule.eax();
        }
        else
        {
            savedColor = rule.dns;
            rule.dns = GetSecondaryProvider().GetQueueStore().bfv();
            rule.adt();
        }
        // rule.dog is always saved and then set to the active flag, which defaults to true.
        savedFlag = rule.dog;
        rule.dog = IsActive();
    }

    internal void Prepare(bg rule)
    {
        rule.eaz();
        rule.aef();
        rule.aed();
    }

    public virtual void Restore(bg rule)
    {
        // A null rule is allowed, and the strips and the global renderer are still restored.
        if (rule != null)
        {
            if (GetSecondaryProvider() != null)
            {
                rule.dns = savedColor;
            }
            rule.dog = savedFlag;
        }
        foreach (KeyValuePair<ToolStrip, KeyValuePair<ToolStripRenderMode, ToolStripRenderer>> keyValuePair in savedRenderers)
        {
            ToolStrip key = keyValuePair.Key;
            KeyValuePair<ToolStripRenderMode, ToolStripRenderer> value = keyValuePair.Value;
            // The RenderMode setter rejects Custom, so a custom snapshot is restored by putting
            // the renderer object back. A null saved renderer leaves the strip as it is.
            if (value.Key == ToolStripRenderMode.Custom)
            {
                if (value.Value != null)
                {
                    key.Renderer = value.Value;
                }
            }
            else
            {
                key.RenderMode = value.Key;
            }
        }
        // Clearing lets a later Attach take fresh snapshots.
        savedRenderers.Clear();
        // Without CaptureGlobalRenderer, the default snapshot has Key Custom (enum value 0) and a
        // null renderer, so this branch returns without touching the global renderer.
        if (savedGlobalRenderer.Key == ToolStripManagerRenderMode.Custom)
        {
            if (savedGlobalRenderer.Value != null)
            {
                ToolStripManager.Renderer = savedGlobalRenderer.Value;
            }
            return;
        }
        ToolStripManager.RenderMode = savedGlobalRenderer.Key;
    }

    public ly GetContext()
    {
        return context;
    }

    private void SetContext(ly value)
    {
        context = value;
    }

    /// <summary>
    /// Reads the gzip stream in 4096-byte chunks until Read returns 0 and returns all bytes
    /// written. Data that is not valid gzip makes the read throw.
    /// </summary>
    public static byte[] Decompress(byte[] data)
    {
        using (var source = new MemoryStream(data))
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var gzipStream = new GZipStream(source, CompressionMode.Decompress))
                {
                    byte[] buffer = new byte[4096];
                    int count;
                    while ((count = gzipStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        memoryStream.Write(buffer, 0, count);
                    }
                    return memoryStream.ToArray();
                }
            }
        }
    }

    private System.Drawing.Color savedColor;

    private bool savedFlag;

    private eq primaryProvider;

    private AppState secondaryProvider;

    private dq tertiaryProvider;

    private BrushFactory quaternaryProvider;

    private ToolStripRenderer renderer;

    /// <summary>
    /// Keyed by strip. Each entry pairs the render mode with the renderer as they were before the
    /// first Attach.
    /// </summary>
    private Dictionary<ToolStrip, KeyValuePair<ToolStripRenderMode, ToolStripRenderer>> savedRenderers = new Dictionary<ToolStrip, KeyValuePair<ToolStripRenderMode, ToolStripRenderer>>();

    private KeyValuePair<ToolStripManagerRenderMode, ToolStripRenderer> savedGlobalRenderer;

    private readonly ld recorder = new ld();

    private bool active = true;

    private ly context;
}
