/*
 * A filled circle that keeps the bounding square computed by the hollow circle base but paints
 * only its interior with a solid brush of brushColor, without drawing the outline pen.
 */
using System.Drawing;

namespace dalbevex
{
	public class DFilledCircle : DHollowCircle, IFillable
	{
		protected Color brushColor;

		public DFilledCircle(Point [] p, Color penColor, float penWidth, Color brushColor)
			: base(p, penColor, penWidth)
		{
			this.brushColor = brushColor;
		}

		// 实现抽象类中定义的函数
		public override void Draw(Graphics g)
		{
			Fill(g);
		}


		// 实现接口的属性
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

		// 填充圆
		public void Fill(Graphics g)
		{
			using(Brush b = new SolidBrush(this.brushColor))
			{
				g.FillEllipse(b, this.bounding);
			}
		}
	}
}
