/*
 * Opens the image file, draws the given text onto it as a hollow outline through raw GDI path
 * calls on the bitmap's device context, and saves the result as a BMP beside the source. All the
 * work happens inside the constructor, and the object keeps no state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using System.Drawing.Imaging;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace dalbevex
{
	/// <summary>
	/// copyRight 的摘要说明。
	/// </summary>
	public class copyRight
	{
		public copyRight(string fn, string text)
		{
			using (Bitmap bmp=new Bitmap(fn))
			using (Graphics g=Graphics.FromImage(bmp))//创建临时图片
			{
				// Between GetHdc and ReleaseHdc the Graphics object must not be used; the GDI
				// calls below draw straight into the bitmap.
				IntPtr dc= g.GetHdc ();
				// The font is 50 units high and 20 wide, with weight 900 and italic on.
				IntPtr font=CreateFont ( 50,20,0,0,FW_HEAVY,1,0,0,ANSI_CHARSET,OUT_DEFAULT_PRECIS,CLIP_DEFAULT_PRECIS,DEFAULT_QUALITY,FF_SWISS,"宋体");
				// From here until EndPath, TextOut records glyph outlines into a path instead of
				// painting pixels.
				BeginPath ( dc) ;
				SetBkMode ( dc, TRANSPARENT ) ;
				IntPtr oldFont=SelectObject (dc ,  font ) ;
				TextOut ( dc, 10, 0, text, text.Length ) ;
				// The old font is selected back before DeleteObject, because a font still selected
				// into a device context should not be deleted.
				SelectObject ( dc,  oldFont ) ;
				DeleteObject ( font ) ;
				//EndPath（）：关闭当前的描绘完成路径闭合。
				EndPath ( dc);
				//StrokePath（）：使用线形笔画路径。
				StrokePath ( dc ) ;
				// Releasing the handle before Save lets the GDI drawing reach the bitmap. The file
				// name gains a trailing 1, so a.jpg is saved as a.jpg1.
				g.ReleaseHdc ( dc ) ;
				bmp.Save(fn +"1",System.Drawing.Imaging.ImageFormat.Bmp);
			}
		}
        [DllImport("gdi32")]private static extern  IntPtr CreateFont (
         int H, // 逻辑高度 
         int W, // 逻辑宽度 
         int E, // 逻辑上开始点之间以顺时针方向的字符串书写的角度 
         int O, // 每个字符的逻辑上开始点与下一个字符的方向上的角度 
         int FW, // 逻辑上的粗体的字体
         int I, // 斜体属性
         int u, // 下划线属性
         int S, // 删除线属性
         int C, // 字符集
         int OP,  // 输出精度
         int CP, // 剪裁精度
         int Q, // 输出质量
         int PAF, // 音调和族
         string  F // 字体名称
         );
		[DllImport("gdi32")]
		private  static extern IntPtr BeginPath (
			IntPtr  hdc     // 设备环境句柄
			) ;
		const int FW_HEAVY =900;
		const int ANSI_CHARSET =0;
		const int OUT_DEFAULT_PRECIS =0;
		const int CLIP_DEFAULT_PRECIS =0;
		const int DEFAULT_QUALITY =0;
		const int DEFAULT_PITCH =0;
		const int FF_SWISS =32;
		//定义设备背景模式
		const int TRANSPARENT =1;
		[DllImport("gdi32")]
		private  static extern IntPtr EndPath (
			IntPtr  hdc     // 设备环境句柄
			) ;
		[DllImport("gdi32")]
		private  static extern  int SetBkMode (
			IntPtr  hdc    ,   // 设备环境句柄
			int nBkMode       // 背景模式
			) ;
		[DllImport("gdi32")]
		private  static extern IntPtr StrokePath (
			IntPtr  hdc     // 设备环境句柄
			) ;
		
		// Unicode, so nCount counts the characters of lpString.
		[DllImport("gdi32", CharSet = CharSet.Unicode)]
		private  static extern int TextOut (
			IntPtr  hdc    ,  // 设备环境句柄
			int x            ,  // 显示字符串的区域左上角的X坐标
			int y            ,  // 显示字符串的区域左上角的Y坐标
			string lpString       ,  // 字符串
			int nCount         // 字符串的长度
			) ;
		[DllImport("gdi32")]
		private  static extern IntPtr SelectObject (
			IntPtr  hdc    ,   // 设备环境句柄
			IntPtr hObject        // GDI对象（如Font，Pen）
			) ;
		[DllImport("gdi32")]
		private  static extern bool DeleteObject (
			IntPtr hObject        // GDI对象（如Font，Pen）
			) ;

        [DllImport("user32")]
        private static extern IntPtr GetDC(IntPtr hwnd  // 窗口句柄
			) ;
	}
}
