using System.Drawing;

namespace dalbevex
{
	/// <summary>
	/// 可填充图元接口
	/// </summary>
	public interface IFillable
	{
		Color FillBrushColor { get; set; }	// 填充颜色
		void Fill(Graphics g);				// 填充函数
	}
}
