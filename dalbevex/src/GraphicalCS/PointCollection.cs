using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicalCS
{
	/// <summary> 
	/// PointCollection 的摘要说明。
	/// </summary>
	public class PointCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// 添加Point点
		/// </summary>
		/// <param name="newPoint"></param>
		public void Add( Point newPoint)
		{
			List.Add(newPoint);
		}
		/// <summary>
		/// 添加Point点数组
		/// </summary>
		/// <param name="point"></param>
		public void AddRange( Point[] point)
		{

			foreach(Point p in point)
				List.Add(p);
		}
		/// <summary>
		/// 删除Point点
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void RemoveRange( int x,int y)
		{
			for(int i=(y-1);i>=0;i--)
			{
				List.RemoveAt(i);
			}	
	
		}
		/// <summary>
		///Point点访问器
		/// </summary>
        public Point this[int pointIndex]
        {
            get
            {
                return (Point)List[pointIndex];
            }
            set { List[pointIndex] = value; }
        }
		
	}
}
