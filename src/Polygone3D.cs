using System.Drawing;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace EvnoTo
{
	/// <summary>
	/// Face visible d'un bloc 3D: quatre points deja projetes, dessines a trans + echelle x point.
	/// </summary>
	class Polygone3D
	{
		Point[] points;
		bool select = false;

		public Polygone3D(Point[] pointsFace)
		{
			points = pointsFace;
		}

		private Point[] PointsDessin(ref Point trans, double echelle)
		{
			Point[] pointsDessin = new Point[points.Length];
			for (int i = 0; i < points.Length; i++)
			{
				pointsDessin[i].X = trans.X + (int)(echelle * points[i].X);
				pointsDessin[i].Y = trans.Y + (int)(echelle * points[i].Y);
			}
			return (pointsDessin);
		}

		/// <summary>
		/// Remplit la face avec brush puis la borde avec pen, ou avec le stylo de selection si la
		/// face est selectionnee.
		/// </summary>
		public void Dessiner(ref Point trans, double echelle, PaintEventArgs e, Pen pen, Brush brush)
		{
			Point[] pointsDessin = PointsDessin(ref trans, echelle);
			e.Graphics.FillPolygon(brush, pointsDessin);
			e.Graphics.DrawPolygon(select ? PenBrush.getPenSelect() : pen, pointsDessin);
		}

		public void Dessiner(ref Point trans, double echelle, XGraphics gfx, Pen pen, Brush brush)
		{
			gfx.DrawPolygon(select ? PenBrush.getPenSelect() : pen, brush, PointsDessin(ref trans, echelle));
		}

		/// <summary>
		/// Vrai si le point tombe dans la face telle qu'elle est dessinee.
		/// </summary>
		public bool TestSelection(ref Point point, ref Point trans, double echelle)
		{
			using (GraphicsPath chemin = new GraphicsPath())
			{
				chemin.AddPolygon(PointsDessin(ref trans, echelle));
				return (chemin.IsVisible(point));
			}
		}

		public void Selectionner()
		{
			select = true;
		}

		public void Deselectionner()
		{
			select = false;
		}

		public int GetXMax(double echelle)
		{
			return (points.Max(p => (int)(echelle * p.X)));
		}
		public int GetXMin(double echelle)
		{
			return (points.Min(p => (int)(echelle * p.X)));
		}
		public int GetYMax(double echelle)
		{
			return (points.Max(p => (int)(echelle * p.Y)));
		}
		public int GetYMin(double echelle)
		{
			return (points.Min(p => (int)(echelle * p.Y)));
		}
	}
}
