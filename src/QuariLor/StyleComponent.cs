using System.Drawing;
using System.ComponentModel;

namespace QuariLor
{
	/// <summary>
	/// Hidden from the toolbox; Host is neither shown nor serialized by the designer.
	/// </summary>
	[ToolboxItem(false)]
	internal sealed class StyleComponent : Component
	{
		private string caption;

		private Color accent;

		private Anchor host;

		private ObservedList binder;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Anchor Host => host;

		public StyleComponent(Anchor owner)
		{
			// Host stays null until SetHost; the constructor's owner only reaches the binder.
			binder = new ObservedList(owner);
		}

		public string Caption()
		{
			return caption;
		}

		public void Caption(string value)
		{
			caption = value;
		}

		public Color Accent()
		{
			return accent;
		}

		public void Accent(Color value)
		{
			accent = value;
		}

		public ObservedList Binder()
		{
			return binder;
		}

		internal void SetHost(Anchor value)
		{
			host = value;
			// Keeps the binder's owner in step with Host.
			binder.SetOwner(value);
		}
	}
}
