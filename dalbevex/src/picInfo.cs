using System.Drawing;

namespace dalbevex
{
    /// <summary>
    /// 一张图片的文件名和尺寸。
    /// </summary>
    public class picInfo
    {
        private string FN;
        private int width;
        private int height;
        /// <summary>
        /// The parameterless constructor leaves fn null and both sizes 0. Width and Height have no
        /// setter, so only the other constructors can give them values.
        /// </summary>
        public picInfo()
        {
        }
        public picInfo(string fn, Size size) : this(fn, size.Width, size.Height)
        {
        }
        public picInfo(string fn, int width, int height)
        {
            this.FN = fn;
            this.width = width;
            this.height = height;
        }
        public string fn
        {
            get { return FN; }
            set { FN = value; }
        }
        public int Width
        {
            get { return width; }
        }
        public int Height
        {
            get { return height; }
        }
    }
}
