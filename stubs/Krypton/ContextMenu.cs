// Stand-in for the Krypton Toolkit's context menu and commands (ComponentFactory.Krypton.Toolkit): a
// KryptonContextMenu is shown as a Windows Forms ContextMenuStrip, and choosing a link label raises the
// Execute event of its KryptonCommand.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonCommand : Component
	{
		public string Text { get; set; }

		public event EventHandler Execute;

		public void PerformExecute()
		{
			if (Execute != null)
			{
				Execute(this, EventArgs.Empty);
			}
		}
	}

	public abstract class KryptonContextMenuItemBase : Component
	{
		/// <summary>
		/// The menu entry shown for this item, or null where it shows none.
		/// </summary>
		internal virtual ToolStripItem CreateItem()
		{
			return null;
		}
	}

	/// <summary>
	/// A group of items; the forms give it none, so it shows nothing.
	/// </summary>
	public class KryptonContextMenuItems : KryptonContextMenuItemBase
	{
	}

	public class KryptonContextMenuHeading : KryptonContextMenuItemBase
	{
		public string ExtraText { get; set; }
	}

	public class KryptonContextMenuItem : KryptonContextMenuItemBase
	{
		public string Text { get; set; }

		internal override ToolStripItem CreateItem()
		{
			return new ToolStripMenuItem(Text);
		}
	}

	public class KryptonContextMenuLinkLabel : KryptonContextMenuItemBase
	{
		public string Text { get; set; }

		public string ExtraText { get; set; }

		public KryptonCommand KryptonCommand { get; set; }

		internal override ToolStripItem CreateItem()
		{
			return new ToolStripMenuItem(Text, null, delegate
			{
				if (KryptonCommand != null)
				{
					KryptonCommand.PerformExecute();
				}
			});
		}
	}

	public class KryptonContextMenu : Component
	{
		private ContextMenuStrip _strip;

		public KryptonContextMenu()
		{
			Items = new List<KryptonContextMenuItemBase>();
		}

		public List<KryptonContextMenuItemBase> Items { get; private set; }

		public PaletteMode PaletteMode { get; set; }

		/// <summary>
		/// Opens the menu at a point of the owner control; its entries are made at the first opening.
		/// </summary>
		public void Show(Control owner, Point location)
		{
			if (_strip == null)
			{
				_strip = new ContextMenuStrip();
				foreach (KryptonContextMenuItemBase item in Items)
				{
					ToolStripItem entry = item.CreateItem();
					if (entry != null)
					{
						_strip.Items.Add(entry);
					}
				}
			}
			_strip.Show(owner, location);
		}
	}
}
