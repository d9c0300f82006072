/*
 * Plain data record for one entry of the update list. Its six private fields are each exposed
 * one-to-one through a read/write property. A record is filled either through the six-argument
 * constructor or property by property after the empty one.
 */
namespace dalbevex
{
	/// <summary>
	/// updateListElement 的摘要说明。
	/// </summary>
	public class updateListElement
	{
		private string updateTime;
		private string playtype;
		private int itemindex;
        private string beizhu;
        private string Who;
        private string addr;
        public string who
        {
            get
            {
                return Who;
            }
            set
            {
                Who = value;
            }
        }
        public string Addr
        {
            get
            {
                return addr;
            }
            set
            {
                addr = value;
            }
        }
        public string updatetime
        {
            get
            {
                return updateTime;
            }
            set
            {
                updateTime = value;
            }
        }
        public string playType
        {
            get
            {
                return playtype;
            }
            set
            {
                playtype = value;
            }
        }
        public int itemIndex
        {
            get
            {
                return itemindex;
            }
            set
            {
                itemindex = value;
            }
        }
        public string beiZhu
        {
            get
            {
                return beizhu;
            }
            set
            {
                beizhu = value;
            }
        }
		/// <summary>
		/// Arguments run updateTime, playtype, itemindex, beizhu, Who, addr. This differs from the
		/// column order updateListElementIO writes, so match them by name.
		/// </summary>
		public updateListElement(string updateTime,string playtype,int itemindex,string beizhu,string Who,string addr)
		{
			this.updatetime=updateTime;
			this.playType=playtype;
			this.itemIndex=itemindex;
			this.beiZhu=beizhu;
            this.who = Who;
            this.Addr = addr;
		}
		/// <summary>
		/// Leaves every string null and itemIndex 0. Such an object throws when passed to the
		/// updateListElementIO write methods, which call ToString on each field.
		/// </summary>
		public updateListElement()
		{
		}
		

	}
}
