using System;
using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 空心矩形类
	/// </summary>
	public class DHollowRectangle : DShape
	{
		public DHollowRectangle(Point [] p, Color penColor, float penWidth)
			: base()
		{
			// 赋予点值
			pointchange(p);
			this.penColor = penColor;
			this.penWidth = penWidth;
		}

		public override void Draw(Graphics g)      // 绘图函数
		{
			using(Pen p = new Pen(this.penColor, this.penWidth))
			{
				g.DrawRectangle(p, this.bounding);
			}
		}

		/// <summary>
		/// The first two points are opposite corners, in either order, like MousePoint.Rect.
		/// </summary>
		public override void pointchange(Point[] p)
		{
			base.pointchange(p);
			this.bounding = new Rectangle(Math.Min(pointlist[0].X, pointlist[1].X), Math.Min(pointlist[0].Y, pointlist[1].Y),
				Math.Abs(pointlist[0].X - pointlist[1].X), Math.Abs(pointlist[0].Y - pointlist[1].Y));
		}
	}
}
