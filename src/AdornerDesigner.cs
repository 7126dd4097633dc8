/*
 * Adds Alignment components to a HostComponent from a designer verb and attaches a glyph-bearing
 * adorner to the design surface. AddItem wraps the whole edit in a designer transaction, with
 * change notifications around it. Initialize builds the adorner and registers it only when
 * DesignContext.Current supplies a behavior service.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design.Behavior;

internal sealed class AdornerDesigner : ComponentDesigner
{
	/// <summary>
	/// A new collection is built on each get, holding one verb wired to AddItem.
	/// </summary>
	public override DesignerVerbCollection Verbs
	{
		get
		{
			return new DesignerVerbCollection(new DesignerVerb[]
			{
				new DesignerVerb(Resources2.GetString(-855410733), new EventHandler(this.AddItem))
			});
		}
	}

	public HostComponent GetHostComponent()
	{
		return this.Component as HostComponent;
	}

    public void AddItem(object sender, EventArgs e)
    {
        IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
        // Nothing happens unless a designer host exists and the component is a HostComponent.
        if(designerHost != null && GetHostComponent() != null)
        {
            DesignerTransaction transaction = designerHost.CreateTransaction(Resources2.GetString(-855416214) + Component.Site.Name);
            MemberDescriptor prop = TypeDescriptor.GetProperties(Component)[Resources2.GetString(-855416197)];
            // Changing and changed notifications bracket the Items edit so change listeners see it
            // as one change.
            base.RaiseComponentChanging(prop);
            
            var newCell = designerHost.CreateComponent(typeof(Alignment)) as Alignment;
            if (newCell != null)
            {
                newCell.Text = newCell.Site.Name;

                // Index is the count before adding: with two items present the new one gets 2.
                newCell.Index = GetHostComponent().Items.Count;

                // The first item becomes the default; any later item clears IsSelected on every
                // existing item and becomes the only selected one.
                if (newCell.Index == 0)
                {
                    newCell.IsDefault = true;
                }
                else
                {
                    foreach (Alignment cell in GetHostComponent().Items)
                    {
                        cell.IsSelected = false;
                    }
                    
                    newCell.IsSelected = true;
                }

                GetHostComponent().Items.Add(newCell);
                GetHostComponent().Owner?.RecalcLayout();
            }
            base.RaiseComponentChanged(prop, null, null);
            transaction.Commit();
        }
    }
    
	public override void Initialize(IComponent component)
	{
		base.Initialize(component);
		this.adorner = new Adorner();
		// The adorner is always created but gets no glyph and is not registered without a context
		// and behavior service.
		if (DesignContext.Current != null)
		{
			BehaviorService behaviorService = DesignContext.Current.GetBehaviorService();
			if (behaviorService == null)
			{
				return;
			}
            behaviorService.Adorners.AddRange(new Adorner[]
            {
				this.adorner
			});
			this.adorner.Glyphs.Add(new AdornerGlyph(behaviorService, this, this.GetHostComponent()));
		}
	}

	private Adorner adorner;
}
