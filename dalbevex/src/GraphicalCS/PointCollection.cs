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
		/// <param name="points"></param>
		public void AddRange( Point[] points)
		{

			foreach(Point p in points)
				List.Add(p);
		}
		/// <summary>
		/// 删除Point点
		/// </summary>
		/// <param name="index"></param>
		/// <param name="count"></param>
		public void RemoveRange( int index,int count)
		{
			for(int i=(count-1);i>=0;i--)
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
