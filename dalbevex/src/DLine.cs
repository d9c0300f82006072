/*
 * A straight segment drawn with the stored pen colour and width between the first two points given
 * to the constructor or to pointchange.
 */
using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 直线类
	/// </summary>
	public class DLine : DShape 
	{
		protected Point p1;				// 第一个点
		protected Point p2;				// 第二个点
		
		public DLine(Point [] p, Color penColor, float penWidth)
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
                g.DrawLine(p, this.p1, p2);
			}
		}


		public override void pointchange(Point[] p)
		{
			// Points are copied into pointlist; at least two are needed, and any beyond the second
			// are kept but not drawn.
			pointlist = new Point[p.Length];
			int j = 0;

			foreach(Point temp in p)
			{
				pointlist[j++] = temp;
			}
			p1 = pointlist[0];
            p2 = pointlist[1];

			return;
		}
	}
}
