using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 绘图图元的抽象基类
	/// </summary>
	public abstract class DShape
	{
		protected Point[] pointlist;		// 点集
		protected Rectangle bounding;		// 外接矩形
		protected Color penColor;			// 画笔颜色
		protected float penWidth;			// 画笔宽度

		public DShape()
		{
		}

		public abstract void Draw(Graphics g);      // 绘图函数

		/// <summary>
		/// Copies the points into pointlist.
		/// </summary>
		public virtual void pointchange(Point[] p)
		{
			pointlist = (Point[])p.Clone();
		}
	}
}
