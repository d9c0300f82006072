/*
 * An outlined circle: the first point is the centre and the second is any point on the rim.
 */
using System;
using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 空心圆类
	/// </summary>
	public class DHollowCircle : DShape
	{
		public DHollowCircle(Point [] p, Color penColor, float penWidth)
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
				g.DrawEllipse(p,this.bounding);
			}
		}


		public override void pointchange(Point[] p)
		{
			pointlist = new Point[p.Length];
			int j = 0;

			foreach(Point temp in p)
			{
				pointlist[j++] = temp;
			}
			// Needs at least two points. Example: centre (100,100) and rim point (103,104) give
			// radius 5, so bounding starts at (95,95) and is 10 by 10.
			int radius =(int)Math.Sqrt(Math.Pow(pointlist[0].X-pointlist[1].X,2)+Math.Pow(pointlist[0].Y-pointlist[1].Y,2));
			this.pointlist[0].Offset(-radius,-radius);
			int diameter = radius*2;
			this.bounding = new Rectangle(pointlist[0],new Size(diameter,diameter));

			return;
		}
	}
}
