// Stand-in for the Krypton Toolkit (ComponentFactory.Krypton.Toolkit), which no registry serves here:
// the controls that the forms use, with only the members that they call, built on the Windows Forms
// controls of Mono. Values are shown on the controls; the palette settings are kept but not drawn.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public enum PaletteMode { Office2007Silver, Office2010Silver, Office2010Blue }

	public enum PaletteBackStyle { PanelStandalone, PanelAlternate, ControlAlternate, InputControlStandalone }

	public enum PaletteBorderStyle { ControlAlternate, ControlGroupBox }

	public enum LabelStyle { TitleControl, NormalControl }

	/// <summary>
	/// Texts and image shown by a control; the owner is told of every change.
	/// </summary>
	public class ContentValues
	{
		private readonly Action _changed;
		private string _text = "";
		private string _heading = "";
		private string _description = "";
		private Image _image;

		internal ContentValues(Action changed)
		{
			_changed = changed;
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; _changed(); }
		}

		public string Heading
		{
			get { return _heading; }
			set { _heading = value; _changed(); }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; _changed(); }
		}

		public Image Image
		{
			get { return _image; }
			set { _image = value; _changed(); }
		}
	}

	public class KryptonForm : Form
	{
		public PaletteMode PaletteMode { get; set; }
	}

	public class KryptonPanel : Panel, ISupportInitialize
	{
		public PaletteMode PaletteMode { get; set; }

		public PaletteBackStyle PanelBackStyle { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// A group box whose heading is its caption and whose controls live in Panel.
	/// </summary>
	public class KryptonGroupBox : GroupBox, ISupportInitialize
	{
		public KryptonGroupBox()
		{
			Panel = new KryptonPanel();
			Panel.Dock = DockStyle.Fill;
			Controls.Add(Panel);
			Values = new ContentValues(delegate { Text = Values.Heading; });
		}

		public KryptonPanel Panel { get; private set; }

		public ContentValues Values { get; private set; }

		public double CaptionOverlap { get; set; }

		public LabelStyle CaptionStyle { get; set; }

		public PaletteMode PaletteMode { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}

	/// <summary>
	/// A bar that shows its image and heading on the left and its description on the right.
	/// </summary>
	public class KryptonHeader : Control
	{
		public KryptonHeader()
		{
			Values = new ContentValues(Invalidate);
			BackColor = SystemColors.ControlLight;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public ContentValues Values { get; private set; }

		public PaletteMode PaletteMode { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle text = ClientRectangle;
			text.Inflate(-4, 0);
			if (Values.Image != null)
			{
				e.Graphics.DrawImage(Values.Image, text.Left, (Height - 16) / 2, 16, 16);
				text.X += 20;
				text.Width -= 20;
			}
			using (Font bold = new Font(Font, FontStyle.Bold))
			{
				TextRenderer.DrawText(e.Graphics, Values.Heading, bold, text, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
			}
			TextRenderer.DrawText(e.Graphics, Values.Description, Font, text, ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}
	}

	public class KryptonButton : Button
	{
		public KryptonButton()
		{
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Values = new ContentValues(delegate { Text = Values.Text; Image = Values.Image; });
		}

		public ContentValues Values { get; private set; }

		public PaletteMode PaletteMode { get; set; }
	}

	public class KryptonLabel : Label
	{
		public KryptonLabel()
		{
			Values = new ContentValues(delegate { Text = Values.Text; });
		}

		public ContentValues Values { get; private set; }
	}

	public class KryptonTextBox : TextBox
	{
		public PaletteMode PaletteMode { get; set; }
	}

	public class KryptonRichTextBox : RichTextBox
	{
		public PaletteMode PaletteMode { get; set; }
	}

	/// <summary>
	/// A checked list box that opens its KryptonContextMenu on a right click.
	/// </summary>
	public class KryptonCheckedListBox : CheckedListBox
	{
		public PaletteBackStyle BackStyle { get; set; }

		public new PaletteBorderStyle BorderStyle { get; set; }

		public PaletteMode PaletteMode { get; set; }

		public KryptonContextMenu KryptonContextMenu { get; set; }

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right && KryptonContextMenu != null)
			{
				KryptonContextMenu.Show(this, e.Location);
			}
		}
	}

	/// <summary>
	/// A modal message box with one OK button.
	/// </summary>
	public static class KryptonMessageBox
	{
		public static DialogResult Show(string text)
		{
			using (KryptonForm box = new KryptonForm())
			{
				KryptonLabel label = new KryptonLabel();
				label.Name = "labelText";
				label.AutoSize = true;
				label.Location = new Point(12, 16);
				label.Values.Text = text;
				KryptonButton ok = new KryptonButton();
				ok.Name = "buttonOK";
				ok.DialogResult = DialogResult.OK;
				ok.Values.Text = "OK";
				box.Controls.Add(label);
				box.Controls.Add(ok);
				box.AcceptButton = ok;
				box.FormBorderStyle = FormBorderStyle.FixedDialog;
				box.MaximizeBox = false;
				box.MinimizeBox = false;
				box.ShowInTaskbar = false;
				box.StartPosition = FormStartPosition.CenterParent;
				box.ClientSize = new Size(Math.Max(label.PreferredWidth + 24, 200), label.PreferredHeight + 68);
				ok.Location = new Point((box.ClientSize.Width - ok.Width) / 2, box.ClientSize.Height - ok.Height - 12);
				return box.ShowDialog();
			}
		}
	}
}
