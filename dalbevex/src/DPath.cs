using System.Drawing;
using System.Drawing.Drawing2D;

namespace dalbevex
{
	/// <summary>
	/// 自由曲线类
	/// </summary>
	public class DPath : DShape
	{
		protected GraphicsPath path;

		/// <summary>
		/// Keeps a copy of the path, so later changes to the caller's path do not move it.
		/// </summary>
		public DPath(GraphicsPath path, Color penColor, float penWidth)
			: base()
		{
			this.path = (GraphicsPath)path.Clone();
			this.penColor = penColor;
			this.penWidth = penWidth;
		}

		public override void Draw(Graphics g)      // 绘图函数
		{
			using(Pen p = new Pen(this.penColor, this.penWidth))
			{
				g.DrawPath(p, this.path);
			}
		}
	}
}
