using System.Drawing;
using PdfSharp.Drawing;

namespace EvnoTo
{
	/// <summary>
	/// Passerelle vers PDFsharp: les dessins PDF recoivent les stylos, brosses et rectangles de
	/// System.Drawing et les convertissent en XPen, XBrush et XRect. Seules les brosses pleines se
	/// convertissent; une autre brosse leve une exception, que les appelants rattrapent.
	/// </summary>
	static class XGraphicsGdi
	{
		static XPen VersXPen(Pen pen)
		{
			return (new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width));
		}

		static XBrush VersXBrush(Brush brush)
		{
			return (new XSolidBrush(XColor.FromArgb(((SolidBrush)brush).Color.ToArgb())));
		}

		static XRect VersXRect(Rectangle rect)
		{
			return (new XRect(rect.X, rect.Y, rect.Width, rect.Height));
		}

		public static void DrawString(this XGraphics gfx, string texte, XFont font, Brush brush, double x, double y)
		{
			gfx.DrawString(texte, font, VersXBrush(brush), x, y);
		}

		public static void DrawRectangle(this XGraphics gfx, Pen pen, Rectangle rect)
		{
			gfx.DrawRectangle(VersXPen(pen), VersXRect(rect));
		}

		public static void DrawRectangle(this XGraphics gfx, Brush brush, Rectangle rect)
		{
			gfx.DrawRectangle(VersXBrush(brush), VersXRect(rect));
		}

		public static void DrawRectangle(this XGraphics gfx, Pen pen, Brush brush, Rectangle rect)
		{
			gfx.DrawRectangle(VersXPen(pen), VersXBrush(brush), VersXRect(rect));
		}

		public static void DrawEllipse(this XGraphics gfx, Brush brush, Rectangle rect)
		{
			gfx.DrawEllipse(VersXBrush(brush), VersXRect(rect));
		}

		public static void DrawPolygon(this XGraphics gfx, Pen pen, Brush brush, Point[] points)
		{
			XPoint[] xPoints = new XPoint[points.Length];
			for (int i = 0; i < points.Length; i++)
				xPoints[i] = new XPoint(points[i].X, points[i].Y);
			gfx.DrawPolygon(VersXPen(pen), VersXBrush(brush), xPoints, XFillMode.Winding);
		}
	}
}
