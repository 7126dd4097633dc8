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

		private ObservedList groups;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Anchor Host => host;

		public StyleComponent(Anchor owner)
		{
			// Host stays null until SetHost; the constructor's owner only reaches the group list.
			groups = new ObservedList(owner);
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

		public ObservedList Groups()
		{
			return groups;
		}

		internal void SetHost(Anchor value)
		{
			host = value;
			// Keeps the group list's owner in step with Host; groups already in it keep theirs.
			groups.SetOwner(value);
		}
	}
}
