using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 填充矩形, using the bounds computed by DHollowRectangle.
	/// </summary>
	public class DFilledRectangle : DHollowRectangle, IFillable
	{
		protected Color brushColor;

		public DFilledRectangle(Point [] p, Color penColor, float penWidth, Color brushColor)
			: base(p, penColor, penWidth)
		{
			this.brushColor = brushColor;
		}

		// Only fills the rectangle; no outline is drawn with the pen.
		public override void Draw(Graphics g)
		{
			Fill(g);
		}

		public Color FillBrushColor
		{
			get
			{
				return brushColor;
			}
			set
			{
				brushColor = value;
			}
		}

		// 填充矩形
		public void Fill(Graphics g)
		{
			using(Brush b = new SolidBrush(this.brushColor))
			{
				g.FillRectangle(b, this.bounding);
			}
		}
	}
}
