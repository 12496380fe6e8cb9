/*
 * Holds a rectangle in drawing units (Left, Top, Right, Bottom) and turns it into a pixel
 * rectangle to fill, label, frame or hit-test it, on a WinForms surface or a PdfSharp XGraphics
 * page. Each method recomputes the same pixel rectangle from trans, origine and echelle in one of
 * two modes: MODE_NORMAL places the scaled Top above origine.Y, so larger Top values sit higher,
 * while MODE_INVERSE places the scaled Bottom below origine.Y. Colours come from infosDessin and
 * the label text from infosAffichage. SetSelection and Contains write the public select flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp.Drawing;

namespace EvnoTo
{
	/// <summary>
	/// Description résumée de DessinRectangle.
	/// </summary>
	class DessinRectangle
	{
		/// <summary>
		/// Values for the mode argument; any char other than MODE_NORMAL takes the inverse branch.
		/// </summary>
		public const char MODE_NORMAL = '0';
		public const char MODE_INVERSE = '1';

		/// <summary>
		/// Drawing units before scaling; height is echelle*(Top-Bottom), so Top less than Bottom
		/// gives a negative height.
		/// </summary>
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
		/// <summary>
		/// Set by SetSelection; Contains always clears it.
		/// </summary>
		public bool select;

		public InfosAffichage2D infosAffichage = new InfosAffichage2D();
		public InfosPourDessin infosDessin = new InfosPourDessin();

		/// <summary>
		/// Example: trans (0,0), origine (10,200), echelle 2, Left 5, Top 30, Right 15, Bottom 10
		/// gives a corner at (20,140) and size 20x40 in normal mode, and a corner at (20,220) with
		/// the same size in inverse mode. The outline is drawn after the fill so it stays on top.
		/// </summary>
		public void Dessiner(char mode, ref Point trans, ref Point origine, double echelle, PaintEventArgs e) 
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				// Each scaled term is truncated to int separately, so an edge can land one pixel
				// off the exact product of a sum.
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}

			e.Graphics.FillRectangle(PenBrush.getBrushRectangle(ref infosDessin), rect);
			e.Graphics.DrawRectangle(PenBrush.getPenRectangle(ref infosDessin), rect);
		}

		/// <summary>
		/// Centres idAffichage in the rectangle on a white box padded by 2 pixels each side.
		/// Example: text measuring 30x12 in a rectangle at (20,140) sized 20x40 gives a box at
		/// (13,152) sized 34x16, the text drawn at (15,154).
		/// </summary>
		public void AfficherCode(char mode, ref Point trans, ref Point origine, double echelle, PaintEventArgs e) 
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}
			// The font size follows echelle, so a 10 point font becomes 5 points at echelle 0.5;
			// an echelle of zero or less makes the size invalid and the Font constructor throws.
			// The font is disposed at the end of the method.
			Font maFont = new Font(PenBrush.getFontAffichCode().Name, (float) (PenBrush.getFontAffichCode().Size*echelle));
			SizeF tailleTexte = e.Graphics.MeasureString(this.infosAffichage.idAffichage, maFont);

			Rectangle rectExterne = new Rectangle(new Point((int)(rect.Left+rect.Width/2-tailleTexte.Width/2 -2), (int)(rect.Top+rect.Height/2-tailleTexte.Height/2 -2)), new Size((int)(tailleTexte.Width + 4.5), (int)(tailleTexte.Height + 4.5)));
			using (Brush fond = new System.Drawing.SolidBrush(Color.FromArgb(255, 255, 255)))
				e.Graphics.FillRectangle(fond, rectExterne);
			e.Graphics.DrawString(this.infosAffichage.idAffichage, maFont, PenBrush.getBrushAffichCode(), rectExterne.Left + 2, rectExterne.Top + 2);
			maFont.Dispose();
		}

		/// <summary>
		/// Frames the same pixel rectangle with the selection pen and no fill.
		/// </summary>
		public void EncadrerSelection(char mode, ref Point trans, ref Point origine, double echelle, PaintEventArgs e)
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}
			e.Graphics.DrawRectangle(PenBrush.getPenSelect(), rect);
		}

		/// <summary>
		/// Only rectangles whose flagPremierPlan is PREMIER_PLAN_OUI can become selected; any other
		/// one is set unselected whatever the point. Rectangle.Contains counts the left and top
		/// edges as inside but not the right and bottom ones.
		/// </summary>
		public void SetSelection(Point point, char mode, ref Point trans, ref Point origine, double echelle)
		{
			if (infosDessin.flagPremierPlan != InfosPourDessin.PREMIER_PLAN_OUI)
			{
				select = false;
				return;
			}

			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}
			select = false;
			if (rect.Contains(point))
			{
				select = true;
			}
		}

		/// <summary>
		/// Unlike SetSelection there is no foreground check; the pixel rectangle is handed back
		/// through rectRecalcule and select is cleared whatever the result.
		/// </summary>
		public bool Contains(Point point, char mode, ref Point trans, ref Point origine, double echelle, out Rectangle rectRecalcule)
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}
			
			select = false;
			rectRecalcule = rect;
			return (rect.Contains(point));
		}

		/// <summary>
		/// Fill and outline go in one call; if the infosDessin brush throws, the default brush is
		/// tried, and if that throws too nothing is drawn and no error leaves the method.
		/// </summary>
		public void Dessiner(char mode, ref Point trans, ref Point origine, double echelle, PdfSharp.Drawing.XGraphics gfx) 
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}

			try
			{
				gfx.DrawRectangle(PenBrush.getPenRectangle(ref infosDessin), PenBrush.getBrushRectangle(ref infosDessin), rect);
			}
			catch
			{
				try
				{
					gfx.DrawRectangle(PenBrush.getPenRectangle(ref infosDessin), PenBrush.getBrushDefault(), rect);
				}
				catch
				{
					return;
				}
			}
		}

		public void AfficherCode(char mode, ref Point trans, ref Point origine, double echelle, PdfSharp.Drawing.XGraphics gfx) 
		{
			Rectangle rect;
			if (mode == DessinRectangle.MODE_NORMAL)
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y-(int)(echelle*this.Top)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			} 
			else
			{
				rect = new Rectangle(new Point(trans.X+origine.X+(int)(echelle*this.Left), trans.Y+origine.Y+(int)(echelle*this.Bottom)), new Size((int)(echelle*(this.Right-this.Left)), (int)(echelle*(this.Top-this.Bottom))));
			}
		}
	}
}
