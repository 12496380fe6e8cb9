/*
 * Builds a block out of four-cornered polygons read from a delimited text of integer coordinates,
 * then draws it on screen or into a PDF, hit-tests clicks against it and measures its extents.
 * Each AddPolygone call appends one Polygone3D to listePolygones, and every other method walks
 * that list, so until a polygon is added they draw nothing and return only their starting values.
 * The fill brush is chosen from infosDessin, shared by all polygons of the block. The Select
 * setter pushes the block's selection state down to every polygon.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace EvnoTo
{
	/// <summary>
	/// Description résumée de DessinBloc3D.
	/// </summary>
	class DessinBloc3D
	{
		public InfosPourDessin infosDessin = new InfosPourDessin();

		bool visible = true;
		ArrayList listePolygones = new ArrayList();
		public int nbFacesVisibles;
		bool select;

		/// <summary>
		/// Reads eight fields as X,Y pairs for four corners in order, with curseurRecherche
		/// carrying the read position from field to field. Example: "10;20;30;20;30;5;10;5" with
		/// ";" gives corners (10,20), (30,20), (30,5), (10,5). If a field can't be read, a message
		/// is shown and no polygon is added; a field that isn't an integer makes int.Parse throw.
		/// </summary>
		public void AddPolygone(ref string sPolygone, string sepCoordonnees)
		{
			Polygone3D poly;
			Point[] points = new Point[4];
			int retour;
			int curseurRecherche = 0;
			int nextCurseurRecherche;

			for (int i=0; i < 4; i++)
			{
				string sChamp;
				retour = ClassUtils.GetNextChampByRef(ref sPolygone, sepCoordonnees, curseurRecherche, out sChamp, out nextCurseurRecherche);
				if (retour != 1)
				{
					System.Windows.Forms.MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
					return;
				}
				curseurRecherche = nextCurseurRecherche;
				points[i].X = int.Parse(sChamp);
				retour = ClassUtils.GetNextChampByRef(ref sPolygone, sepCoordonnees, curseurRecherche, out sChamp, out nextCurseurRecherche);
				if (retour != 1)
				{
					System.Windows.Forms.MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
					return;
				}
				curseurRecherche = nextCurseurRecherche;
				points[i].Y = int.Parse(sChamp);
			}

			poly = new Polygone3D(points);
			listePolygones.Add(poly);
		}

		/// <summary>
		/// trans and echelle go unchanged to each polygon, which places itself; all polygons share
		/// the default pen and the brush chosen from infosDessin.
		/// </summary>
		public void DessinerBloc(ref Point trans, double echelle, PaintEventArgs e)
		{
			foreach (Polygone3D poly in listePolygones)
			{
				poly.Dessiner(ref trans, echelle, e, PenBrush.getDefaultPen(), PenBrush.getBrushRectangle(ref infosDessin));
			}
		}

		/// <summary>
		/// Boxes of type 'A', 'P' or 'i' never count as hit. Otherwise the first polygon reporting
		/// a hit ends the search with true, so later polygons are not tested. The select flag is
		/// cleared first and is not set by this method.
		/// </summary>
		public bool TestSelection(Point point, ref Point trans, double echelle)
		{
			select = false;
			if (infosDessin.typeDessin == 'A') return false; // clic d'un avant, pas touche une boite
			if (infosDessin.typeDessin == 'P') return false;
			if (infosDessin.typeDessin == 'i') return false;

			foreach (Polygone3D poly in listePolygones)
			{
				if (poly.TestSelection(ref point, ref trans, echelle))
				{
					return true;
				}
			}
			return false;
		}

		public void Deselectionner()
		{
			select = false;
			foreach (Polygone3D poly in listePolygones)
			{
				poly.Deselectionner();
			}
		}

		/// <summary>
		/// The setter selects or deselects every polygon with the block.
		/// </summary>
		public bool Select
		{
			set
			{
				select = value;
				foreach (Polygone3D poly in listePolygones)
				{
					if (value)
						poly.Selectionner();
					else
						poly.Deselectionner();
				}
			}
			get
			{
				return (select);
			}
		}

		public bool Visible
		{
			set
			{
				visible = value;
			}
			get
			{
				return (visible);
			}
		}

		/// <summary>
		/// Largest right edge at scale echelle; starting from -1000, an empty block returns -1000.
		/// </summary>
		public int GetXMax(double echelle)
		{
			int maxi = -1000;
			int posTest;
			foreach (Polygone3D poly in listePolygones)
			{
				posTest = poly.GetXMax(echelle);
				if (maxi < posTest)
				{
					maxi = posTest;
				}
			}
			return (maxi);
		}
		/// <summary>
		/// Smallest left edge at scale echelle; starting from 10000, an empty block returns 10000.
		/// </summary>
		public int GetXMin(double echelle)
		{
			int mini = 10000;
			int posTest;
			foreach (Polygone3D poly in listePolygones)
			{
				posTest = poly.GetXMin(echelle);
				if (mini > posTest)
				{
					mini = posTest;
				}
			}
			return (mini);
		}
		/// <summary>
		/// Same search as GetXMin on top edges; an empty block returns 10000.
		/// </summary>
		public int GetYMin(double echelle)
		{
			int mini = 10000;
			int posTest;
			foreach (Polygone3D poly in listePolygones)
			{
				posTest = poly.GetYMin(echelle);
				if (mini > posTest)
				{
					mini = posTest;
				}
			}
			return (mini);
		}
		/// <summary>
		/// Same search as GetXMax on bottom edges; an empty block returns -1000.
		/// </summary>
		public int GetYMax(double echelle)
		{
			int maxi = -1000;
			int posTest;
			foreach (Polygone3D poly in listePolygones)
			{
				posTest = poly.GetYMax(echelle);
				if (maxi < posTest)
				{
					maxi = posTest;
				}
			}
			return (maxi);
		}

		/// <summary>
		/// If drawing a polygon with the block's brush throws, it is redrawn with the default
		/// brush; if that throws too, the polygon is skipped so the others are still drawn.
		/// </summary>
		public void DessinerBloc(ref Point trans, double echelle, XGraphics gfx)
		{
			foreach (Polygone3D poly in listePolygones)
			{
				try
				{
					poly.Dessiner(ref trans, echelle, gfx, PenBrush.getDefaultPen(), PenBrush.getBrushRectangle(ref infosDessin));
				}
				catch
				{
					try
					{
						poly.Dessiner(ref trans, echelle, gfx, PenBrush.getDefaultPen(), PenBrush.getBrushDefault());
					}
					catch
					{
						continue;
					}
				}
			}
		}
	}
}
