/*
 * Keeps DShape items in order in its own DrawCollection, wholeList, rather than in the
 * CollectionBase inner list. Count, RemoveAt and the indexer declared here all read wholeList, and
 * DrawList paints every item onto one Graphics in insertion order.
 */
using System.Drawing;
using System.Collections;

namespace dalbevex
{
    /// <summary>
    /// DShapeList 的摘要说明。
    /// </summary>
    /// 
    public class DShapeList:CollectionBase //定义一个绘图图元集合
    {
        public void Add(DShape d) //向集合中添加绘图元素
        {
            wholeList.Add(d);
           }

        public void DrawList(Graphics g)//绘制集合中绘图元素
        {
            // The check only skips the loop, because an empty list would draw nothing anyway.
            if(wholeList.Count!=0)
            {
                foreach(DShape d in wholeList)
                    d.Draw(g);

            }
        }
        
        public void RemoveAt(int i)//删除集合中一个绘图元素
        {
            wholeList.RemoveAt(i);
        }

        public DShape getValue(int i)//查询集合中一个绘图元素
        {
            return wholeList[i];
        }

        public int Count  //返回集合串包含的绘图元素个数
        {
            get
            {
                return wholeList.Count;
            }
        }

        public DShape this[int newshapeIndex]  //索引器，用于返回绘图元素
        {
            get
            {
                return wholeList[newshapeIndex];
            }
            set
            {
                wholeList[newshapeIndex]=value;
            }
        }

        private DrawCollection wholeList=new DrawCollection();//绘图特效集合

    }
}
