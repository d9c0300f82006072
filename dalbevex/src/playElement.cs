namespace dalbevex
{
    /// <summary>
    /// 播放列表中的一项。
    /// </summary>
    public class playElement
    {
        private int playno;
        private int itemindex;
        private string playtype;
        private string beizhu;
        /// <summary>
        /// This constructor leaves playType and beiZhu null. playElementIO calls ToString on both
        /// when writing, so they must be set before any write.
        /// </summary>
        public playElement()
        {
        }
        public playElement(int playNo, int itemIndex, string playType, string beiZhu)
        {
            this.playno = playNo;
            this.itemindex = itemIndex;
            this.playtype = playType;
            this.beizhu = beiZhu;
        }
        public int playNo
        {
            get { return playno; }
            set { playno = value; }
        }
        public int itemIndex
        {
            get { return itemindex; }
            set { itemindex = value; }
        }
        public string playType
        {
            get { return playtype; }
            set { playtype = value; }
        }
        public string beiZhu
        {
            get { return beizhu; }
            set { beizhu = value; }
        }
    }
}
