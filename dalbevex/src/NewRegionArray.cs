/*
 * A typed list of Region arrays on CollectionBase. The indexer casts stored entries back to
 * Region[], and Remove drops the first entry equal to the given array reference.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace dalbevex
{
    public class NewRegionArray : System.Collections.CollectionBase
    {
        public void Add(Region[] newRegion)
        {
            List.Add(newRegion);
        }
        public void Remove(Region[] oldRegion)
        {
            List.Remove(oldRegion);
        }
        public void RemoveAt(int i)
        {
            List.RemoveAt(i);
        }
        public Region[] this[int regionIndex]
        {
            get { return ((Region[])List[regionIndex]); }
            set { List[regionIndex] = value; }
        }

    }

}
