using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace dalbevex
{
    public class PointArrayCollection : System.Collections.CollectionBase
    {
        public void Add(Point[] newPointArray)
        {
            List.Add(newPointArray);
        }
        /// <summary>
        /// Removes the first count entries, working from the back so the indices still to be
        /// removed do not shift; index is not used. Throws if count exceeds Count.
        /// </summary>
        public void RemoveRange(int index, int count)
        {
            for (int i = count - 1; i >= 0; i--)
            {
                List.RemoveAt(i);
            }
        }

        public Point[] this[int pointIndex]
        {
            get { return ((Point[])List[pointIndex]); }
            set { List[pointIndex] = value; }
        }
    }
}
