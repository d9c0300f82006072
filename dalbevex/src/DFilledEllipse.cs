/*
 * Paints a filled ellipse. Draw is overridden to call only Fill, which fills the inherited
 * bounding rectangle with a solid brush of brushColor and disposes that brush after each call;
 * FillBrushColor reads or replaces the color.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace dalbevex
{
/// <summary>
/// 填充椭圆
/// </summary>
public class DFilledEllipse : DHollowEllipse, IFillable
{
    protected Color brushColor;
	public DFilledEllipse(Point[] p, Color penColor, float penWidth, Color brushColor) : base(p, penColor, penWidth)
	{
		this.brushColor = brushColor;
	}

	public override void Draw(Graphics g)
	{
		Fill(g);
	}

    /// <summary>
    /// 填充椭圆内部
    /// </summary>
    /// <param name="g"></param>
    /// <remarks></remarks>
	public void Fill(Graphics g)
	{
        using (Brush brush = new System.Drawing.SolidBrush(this.brushColor))
        {
			g.FillEllipse(brush, this.bounding);
		}
	}

	public Color FillBrushColor
	{
		get {
			return brushColor;
		}
		set {
			brushColor = value;
		}
	}
}
}
