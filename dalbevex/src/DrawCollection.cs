/*
 * DrawCollection keeps DShape objects in a typed list, and DPoint renders one point as a square of
 * side penWidth at the first point it is given. The square is outlined, and for pens wider than 1
 * it is also filled.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace dalbevex
{
	//DrawCollection添加，删除，索引访问
	public class DrawCollection : CollectionBase
	{

		public void Add( DShape d)
		{
			List.Add(d);
		}

		public void RemoveAt( int i)
			{
				List.RemoveAt(i);
			}
	
		public DShape this[int shapeIndex]
		{
			get {return (DShape)List[shapeIndex];}
			set {List[shapeIndex]=value;}
		}
	}

//点绘制类
	public class DPoint:DShape
	{
        public DPoint(Point[] p, Color penColor, float penWidth)
		{
			this.penColor=penColor;
			this.penWidth=penWidth;
			pointchange(p);
		}

		public override void Draw( System.Drawing.Graphics g)
		{
			using ( Pen p= new Pen(penColor,penWidth))
			{
				g.DrawRectangle(p,bounding);
				if (penWidth>1)
				{
				using( Brush db = new SolidBrush(penColor))
					{
						g.FillRectangle(db,bounding);
					}
				}
			}
		}

        public override void pointchange(Point[] p)
	

		{
            pointlist = new Point[p.Length];
			int i=0;
            foreach (Point po in p)
			{
				pointlist[i++]=po;
			}
			// An empty array throws here because element 0 is read. A pen width of 2.7 truncates
			// to a 2 by 2 box.
			bounding=new Rectangle(pointlist[0],new Size((int)penWidth,(int)penWidth));
		}
	}
}
