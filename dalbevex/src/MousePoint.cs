using System;
using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 鼠标拖动的起点和终点
	/// </summary>
	public class MousePoint
	{
		public Point StartP;	// 起点
		public Point EndP;		// 终点, (0,0) until the mouse has moved

		public MousePoint(int x, int y)
		{
			StartP = new Point(x, y);
		}

		public int EndX
		{
			get
			{
				return EndP.X;
			}
			set
			{
				EndP.X = value;
			}
		}

		public int EndY
		{
			get
			{
				return EndP.Y;
			}
			set
			{
				EndP.Y = value;
			}
		}

		/// <summary>
		/// The rectangle spanning StartP and EndP, whichever way the mouse was dragged.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				return new Rectangle(Math.Min(StartP.X, EndP.X), Math.Min(StartP.Y, EndP.Y),
					Math.Abs(StartP.X - EndP.X), Math.Abs(StartP.Y - EndP.Y));
			}
		}
	}
}
