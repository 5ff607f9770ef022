using System.Drawing;
using System.Windows.Forms;

namespace PTEMEAMS.Designs
{
	/// <summary>
	/// A button that draws its image framed by a border of BorderSize pixels, in DefaultColor, or
	/// in PressColor while it is pressed.
	/// </summary>
	public class ImageButton : Control
	{
		private Image image;
		private bool pressed;

		public int BorderSize { get; set; }
		public Color DefaultColor { get; set; }
		public Color PressColor { get; set; }

		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pressed = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle inner = new Rectangle(BorderSize, BorderSize, Width - 2 * BorderSize, Height - 2 * BorderSize);
			e.Graphics.Clear(pressed ? PressColor : DefaultColor);
			using (SolidBrush brush = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(brush, inner);
			if (image != null)
				e.Graphics.DrawImage(image, inner);
			base.OnPaint(e);
		}
	}
}
