// stand-in for MichyPrima.ManilaDotNetSDK, the Manila-style controls for Windows Mobile:
// only the members that wmDownloader calls, as plain Windows Forms controls.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace MichyPrima.ManilaDotNetSDK {
	public class ManilaTextBox : TextBox
	{
	}

	public class ManilaButton : Button
	{
	}

	public class ManilaProgressBar : Control
	{
		public int Maximum_ = 100;
		public int Value_ = 0;

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width-1, Height-1);
			if ( Maximum_ > 0 )
				e.Graphics.FillRectangle(Brushes.SteelBlue, 1, 1, (int) ((long) (Width-2) * Math.Min(Value_,Maximum_) / Maximum_), Height-2);
		}
	}

	// a row of KListControl, drawn on the row that YIndex gives
	public abstract class KListItem
	{
		public int YIndex;

		public abstract void Draw(Graphics g, Rectangle r, Font font);
	}

	public class ManilaPanelSeparatorItem : KListItem
	{
		public string Text = "";

		public override void Draw(Graphics g, Rectangle r, Font font)
		{
			g.FillRectangle(Brushes.LightGray, r.X, r.Bottom-20, r.Width, 20);
			g.DrawString(Text, font, Brushes.Black, r.X+4, r.Bottom-17);
		}
	}

	public class ManilaPanelCheckBoxItem : KListItem
	{
		public string MainText = "";
		public string SecondaryText = "";
		public bool ShowSeparator;
		public Image Image;
		public bool Checked;

		public override void Draw(Graphics g, Rectangle r, Font font)
		{
			ControlPaint.DrawCheckBox(g, r.X+4, r.Y+(r.Height-14)/2, 14, 14, Checked ? ButtonState.Checked : ButtonState.Normal);
			if ( Image != null )
				g.DrawImage(Image, r.X+22, r.Y+2, r.Height-4, r.Height-4);
			g.DrawString(MainText, font, Brushes.Black, r.X+r.Height+22, r.Y+2);
			g.DrawString(SecondaryText, font, Brushes.DimGray, r.X+r.Height+22, r.Y+r.Height/2);
			if ( ShowSeparator )
				g.DrawLine(Pens.LightGray, r.Left, r.Bottom-1, r.Right, r.Bottom-1);
		}
	}

	// the list: draws its items row by row and scrolls when they overflow
	public class KListControl : ScrollableControl
	{
		const int RowHeight = 32;
		ArrayList items = new ArrayList();
		public int MaxVelocity;

		public KListControl()
		{
			AutoScroll = true;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public KListItem this[int i]
		{
			get { return (KListItem) items[i]; }
		}

		public void Clear()
		{
			items.Clear();
			AutoScrollMinSize = Size.Empty;
			Invalidate();
		}

		public void AddItem(KListItem item)
		{
			items.Add(item);
			AutoScrollMinSize = new Size(0, Math.Max(AutoScrollMinSize.Height, (item.YIndex+1) * RowHeight));
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			foreach ( KListItem item in items )
				item.Draw(e.Graphics, new Rectangle(0, AutoScrollPosition.Y + item.YIndex * RowHeight, ClientSize.Width, RowHeight), Font);
		}

		// a click on a check box row toggles it
		protected override void OnMouseClick(MouseEventArgs e)
		{
			int row = (e.Y - AutoScrollPosition.Y) / RowHeight;
			foreach ( KListItem item in items )
			{
				if ( item.YIndex == row && item is ManilaPanelCheckBoxItem )
				{
					ManilaPanelCheckBoxItem C = (ManilaPanelCheckBoxItem) item;
					C.Checked = !C.Checked;
					Invalidate();
				}
			}
			base.OnMouseClick(e);
		}
	}

	public class ManilaMessageBoxHelper
	{
		// a modal message box with one button
		public static DialogResult MessageBoxShow(string caption, string text, string button)
		{
			using ( Form box = new Form() )
			{
				Label label = new Label();
				Button ok = new Button();
				label.Text = text;
				label.Dock = DockStyle.Fill;
				ok.Text = button;
				ok.Dock = DockStyle.Bottom;
				ok.DialogResult = DialogResult.OK;
				box.Text = caption;
				box.ClientSize = new Size(200, 80);
				box.StartPosition = FormStartPosition.CenterParent;
				box.Controls.Add(label);
				box.Controls.Add(ok);
				box.AcceptButton = ok;
				return box.ShowDialog();
			}
		}
	}
}
