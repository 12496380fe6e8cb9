/*
 * Holds the drawn pieces of one truck view and paints them, on screen through a PaintEventArgs and
 * into PDF through XGraphics. AddRectangle decodes one separated text record into a
 * DessinRectangle and appends it to listeRectangles; SetZoneDessin must be called first so that
 * the drawing zone exists. Every drawing, hit-test and selection method first builds an origin
 * from the zone and mode, then hands that origin with the pan offset trans and the scale echelle
 * to each DessinRectangle. With mode '1' the origin is the zone's top-left corner; with any other
 * value it is the bottom-left corner.
 */
using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using PdfSharp;
using PdfSharp.Drawing;

namespace EvnoTo
{
    class Vue2D
    {
        /// <summary>
        /// Truck data passed to PenBrush.getBrushRectangle when the zone background is filled, so
        /// set it with setInfosCamion before either Dessiner overload runs.
        /// </summary>
        private InfosCamion infosCamion;

        /// <summary>
        /// Unscaled drawing zone in control coordinates; until SetZoneDessin is called it is the
        /// default rectangle, with every edge at 0.
        /// </summary>
        private Rectangle ZoneDessin;

        /// <summary>
        /// DessinRectangle items in the order AddRectangle decoded them; hit-tests return the first
        /// match in this order, and later items paint over earlier ones.
        /// </summary>
        public ArrayList listeRectangles = new ArrayList();

        /// <summary>
        /// Reset sets this field and nbRect back to 0.
        /// </summary>
        public int hauteurCamion = 0;
        public int nbRect = 0;

        /// <summary>
        /// Chooses the vertical origin: '1' measures from the zone top, other values from the zone
        /// bottom; DessinerCentreDeGravite tests for '0' instead.
        /// </summary>
        public char mode;
        /// <summary>
        /// 'G' by default; the write-only typeVue property changes it. Dessiner uses it to choose
        /// which codes to show and where the cabin goes.
        /// </summary>
        private char TypeVue = 'G';

        public Vue2D(char cMode)
        {
            this.mode = cMode;
        }

        public void setInfosCamion(InfosCamion infosCamionIn)
        {
            infosCamion = infosCamionIn;
        }
        

        /// <summary>
        /// Clears the decoded pieces and counters but keeps the zone, mode, view type and truck
        /// data, so the view can be filled again.
        /// </summary>
        public void Reset()
        {
            this.listeRectangles.Clear();
            this.nbRect = 0;
            this.hauteurCamion = 0;
        }

        /// <summary>
        /// Clears the select flag on every piece, so EncadrerRectangleSelectionne then frames
        /// nothing.
        /// </summary>
        public void DeselectionnerRectangles()
        {
            foreach (DessinRectangle dr in listeRectangles)
            {
                dr.select = false;
            }
        }

        /// <summary>
        /// Offers the click point to every piece, foreground or not; each
        /// DessinRectangle.SetSelection decides from the point whether it becomes selected.
        /// </summary>
        public void SelectionnerRectangle(Point point, ref Point trans, double echelle)
        {
            Point origine;
            foreach (DessinRectangle rect in listeRectangles)
            {
                // The origin is rebuilt before each call because it is passed by ref, so each
                // piece starts from the zone corner.
                origine = new Point();
                origine.X = this.ZoneDessin.X;
                if (this.mode == '1')
                    origine.Y = this.ZoneDessin.Y;
                else
                    origine.Y = this.ZoneDessin.Height + this.ZoneDessin.Y;
                rect.SetSelection(point, this.mode, ref trans, ref origine, echelle);
            }
        }

        /// <summary>
        /// Finds the first foreground piece (flagPremierPlan '1') whose drawn area holds the point.
        /// On a hit, rect is a new object that takes the bounds Contains returned through r, plus
        /// the piece's display and drawing info, and the method returns true. On a miss, rect is a
        /// fresh default DessinRectangle and the result is false.
        /// </summary>
        public bool GetRectangleFromPoint(Point point, ref Point trans, double echelle, out DessinRectangle rect)
        {
            rect = new DessinRectangle();
            Point origine;
            Rectangle r = new Rectangle();
            foreach (DessinRectangle dessinRect in listeRectangles)
            {
                // Background pieces are never returned, even when they lie under the point.
                if (dessinRect.infosDessin.flagPremierPlan == '1')
                {
                    origine = new Point();
                    origine.X = this.ZoneDessin.X;
                    if (this.mode == '1')
                        origine.Y = this.ZoneDessin.Y;
                    else
                        origine.Y = this.ZoneDessin.Height + this.ZoneDessin.Y;
                    if (dessinRect.Contains(point, this.mode, ref trans, ref origine, echelle, out r))
                    {
                        rect.Left = r.Left;
                        rect.Right = r.Right;
                        rect.Top = r.Top;
                        rect.Bottom = r.Bottom;
                        rect.infosAffichage = dessinRect.infosAffichage;
                        rect.infosDessin = dessinRect.infosDessin;

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Asks each selected piece to draw its selection frame with the same origin, offset and
        /// scale used by Dessiner, so the frame sits on the drawn piece.
        /// </summary>
        public void EncadrerRectangleSelectionne(ref Point trans, double echelle, PaintEventArgs e)
        {
            Point origine;
            foreach (DessinRectangle rect in listeRectangles)
            {
                if (rect.select)
                {
                    origine = new Point();
                    origine.X = this.ZoneDessin.X;
                    if (this.mode == '1')
                        origine.Y = this.ZoneDessin.Y;
                    else
                        origine.Y = this.ZoneDessin.Height + this.ZoneDessin.Y;

                    rect.EncadrerSelection(this.mode, ref trans, ref origine, echelle, e);
                }
            }
        }

       
        public char typeVue
        {
            set { this.TypeVue = value; }
        }

        public int Bottom
        {
            get
            {
                return this.ZoneDessin.Bottom;
            }
        }
        public int Top
        {
            get
            {
                return this.ZoneDessin.Top;
            }
        }
        public int Left
        {
            get
            {
                return this.ZoneDessin.Left;
            }
        }
        public int Right
        {
            get
            {
                return this.ZoneDessin.Right;
            }
        }
        public int Width
        {
            get
            {
                return this.ZoneDessin.Width;
            }
        }
        public int Height
        {
            get
            {
                return this.ZoneDessin.Height;
            }
        }

        /// <summary>
        /// Converts edges to a Rectangle; for example (10, 20, 110, 70) gives X 10, Y 20, width
        /// 100, height 50. Right below Left or Bottom above Top gives a negative size.
        /// </summary>
        public void SetZoneDessin(int Left, int Top, int Right, int Bottom)
        {
            ZoneDessin = new Rectangle(new Point(Left, Top), new Size(Right - Left, Bottom - Top));
        }

        /// <summary>
        /// Reads 21 fields in fixed order, each starting where the previous one ended: idVue,
        /// idFournisseur, idGareExpedition, idGareDestination, idDateDL, Left, Top, Right, Bottom,
        /// typeDessin, flagUCM, idTypePackaging, flagMonoPiece, flagMultiHauteur, matiere,
        /// flagMonoLit, idAffichage, infos, numero, densite, flagPremierPlan. When
        /// GetNextChampByRef returns anything but 1, a localized message is shown and nothing is
        /// added. A non-numeric integer field makes int.Parse throw, and an empty one-character
        /// field makes outString[0] throw.
        /// </summary>
        public void AddRectangle(ref string sRectangle, string sepInfosRect)
        {
            int nb, index, fin;
            string outString;
            DessinRectangle rect = new DessinRectangle();
            index = 0; fin = 0;

            //On decode le dessin
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            // Any count other than 1 means the field could not be read; the method stops before
            // listeRectangles.Add, so a half-decoded piece never enters the list.
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            // Moves the read position past the field just read; every later field depends on this
            // chain.
            index = fin;
            rect.infosDessin.idVue = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.idFournisseur = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.idGareExpedition = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.idGareDestination = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.idDateDL = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            // Coordinates are stored unscaled; the pieces' drawing methods apply trans, origin and
            // echelle.
            rect.Left = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.Top = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.Right = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.Bottom = int.Parse(outString);
            if (rect.Top == rect.Bottom)
                rect.Top = rect.Bottom;

            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            // Single-character flags keep only the first character of their field.
            rect.infosDessin.typeDessin = outString[0];
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.flagUCM = outString[0];
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.idTypePackaging = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.flagMonoPiece = outString[0];
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.flagMultiHauteur = outString[0];

            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.matiere = outString[0];

            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.flagMonoLit = outString[0];
            // The two display fields are strings and are written straight into infosAffichage,
            // with no parsing.
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out rect.infosAffichage.idAffichage, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out rect.infosAffichage.infos, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.numero = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            rect.infosDessin.densite = int.Parse(outString);
            nb = ClassUtils.GetNextChampByRef(ref sRectangle, sepInfosRect, index, out outString, out fin);
            if (nb != 1)
            {
                MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
                return;
            }
            index = fin;
            // This flag decides whether GetRectangleFromPoint can return the piece and, for view
            // 'G', whether its code is shown.
            rect.infosDessin.flagPremierPlan = outString[0];

            // The piece is appended only after all 21 fields have been decoded.
            listeRectangles.Add(rect);
        }

        /// <summary>
        /// Fills the outer disc first, then the inner disc over it, both centred on centre; each
        /// bounding square has a side of twice its radius.
        /// </summary>
        private void DessinerPneu(Point centre, int rayonExt, int rayonInt, PaintEventArgs e)
        {
            Rectangle rectangle = new Rectangle(
                new Point(centre.X - rayonExt, centre.Y - rayonExt),
                new Size(2 * rayonExt, 2 * rayonExt)
                );
            e.Graphics.FillEllipse(PenBrush.getBrushPneuExt(), rectangle);

            rectangle = new Rectangle(
                new Point(centre.X - rayonInt, centre.Y - rayonInt),
                new Size(2 * rayonInt, 2 * rayonInt)
                );
            e.Graphics.FillEllipse(PenBrush.getBrushPneuInt(), rectangle);
        }

        /// <summary>
        /// Scales centre and radius by echelle, then shifts by trans. With mode '0', Y counts
        /// upward from the zone bottom; otherwise Y counts downward from the zone top. Example:
        /// echelle 0.5, centre (200,100), rayon 10, zone Left 50, Bottom 300, trans (0,0) gives X
        /// 50+95=145, Y 300-55=245, and a 10 by 10 disc.
        /// </summary>
        public void DessinerCentreDeGravite(ref Point trans, Point centre, int rayon, double echelle, PaintEventArgs e)
        {
            Rectangle rectangle;
            if (this.mode == '0')
                rectangle = new Rectangle(
                    new Point(trans.X + ZoneDessin.Left + (int)(echelle * (centre.X - rayon)), trans.Y + ZoneDessin.Bottom - (int)(echelle * (centre.Y + rayon))),
                    new Size(2 * (int)(echelle * rayon), 2 * (int)(echelle * rayon))
                    );
            else
                rectangle = new Rectangle(
                   new Point(trans.X + ZoneDessin.Left + (int)(echelle * (centre.X - rayon)), trans.Y + ZoneDessin.Top + (int)(echelle * (centre.Y - rayon))),
                    new Size(2 * (int)(echelle * rayon), 2 * (int)(echelle * rayon))
                );
            e.Graphics.FillEllipse(PenBrush.getBrushPneuExt(), rectangle);
        }


        /// <summary>
        /// Screen paint order: zone background and outline, every piece, then the codes if
        /// requested, then the cabin. Later steps paint over earlier ones.
        /// </summary>
        public void Dessiner(ref Point trans, double echelle, int mode_affiche_codes, PaintEventArgs e)
        {
            InfosPourDessin infos = new InfosPourDessin();
            infos.typeDessin = 'c';
            // The zone frame is shifted by trans but not scaled by echelle, so its size in pixels
            // stays fixed while the view pans.
            Rectangle rectangle = new Rectangle(
                new Point(trans.X + ZoneDessin.Left, trans.Y + ZoneDessin.Top),
                new Size(ZoneDessin.Width, ZoneDessin.Height)
                );
            e.Graphics.FillRectangle(PenBrush.getBrushRectangle(this.infosCamion), rectangle);
            // A throwaway InfosPourDessin with typeDessin 'c' picks the pen used for the zone
            // outline.
            e.Graphics.DrawRectangle(PenBrush.getPenRectangle(ref infos), rectangle);

            Point origine = new Point();
            origine.X = this.ZoneDessin.X;
            if (this.mode == '1')
                origine.Y = this.ZoneDessin.Y;
            else
                origine.Y = this.ZoneDessin.Height + this.ZoneDessin.Y;

            //On dessine les rectangles
            foreach (DessinRectangle rect in listeRectangles)
            {
                rect.Dessiner(this.mode, ref trans, ref origine, echelle, e);
            }

            // Codes are drawn only when mode_affiche_codes equals AppConst.AFFICHE_CODE. View 'd'
            // labels every piece; view 'G' labels only foreground pieces whose typeDessin is not
            // 'M'. Any other view type shows no codes.
            if (mode_affiche_codes == AppConst.AFFICHE_CODE)
            {
                foreach (DessinRectangle rect in listeRectangles)
                {
                    if (TypeVue == 'd')
                    {
                        rect.AfficherCode(this.mode, ref trans, ref origine, echelle, e);
                    }
                    if (TypeVue == 'G' && rect.infosDessin.typeDessin != 'M' && rect.infosDessin.flagPremierPlan == '1')
                    {
                        rect.AfficherCode(this.mode, ref trans, ref origine, echelle, e);
                    }
                }
            }



            //On dessine la cabine
            Rectangle rectCabine;
            rectCabine = new Rectangle();
            // The cabin size is scaled from the on-screen zone: its width comes from the zone
            // width and its height from the zone height, each times its ratio constant.
            rectCabine.Width = (int)(rectangle.Width * AppConst.D_RATIO_TAILLE_CABINE_LONGUEUR_CAMION);
            rectCabine.Height = (int)(rectangle.Height * AppConst.D_RATIO_TAILLE_CABINE_LARGEUR_CAMION);
            // Puts the cabin to the left of the zone, separated by the scaled cabin distance, with
            // its right edge at rectangle.Left minus that gap.
            rectCabine.X = rectangle.Left - (int)(echelle * AppConst.N_DISTANCE_CABINE_CAMION + rectCabine.Width);

            // View 'd' centres the cabin vertically; for example a zone of height 200 with Bottom
            // 400 and a cabin of height 80 gives Y 400-100-40=260. Otherwise the cabin lines up
            // with the zone top when mode is '1' and with the zone bottom when it is not.
            if (TypeVue == 'd')
                rectCabine.Y = rectangle.Bottom - rectangle.Height / 2 - rectCabine.Height / 2;
            else if (this.mode == '1')
                rectCabine.Y = rectangle.Top;
            else
                rectCabine.Y = rectangle.Bottom - rectCabine.Height;
            e.Graphics.FillRectangle(PenBrush.getBrushFillCabine(), rectCabine);
        }

        /// <summary>
        /// Writes the text at one third of the zone's width and height from its top-left corner,
        /// with no trans offset or scaling.
        /// </summary>
        public void AfficherTexte(string texte, Font font, Brush brush, PaintEventArgs e)
        {
            e.Graphics.DrawString(texte, font, brush, ZoneDessin.Left + ZoneDessin.Width / 3, ZoneDessin.Top + ZoneDessin.Height / 3);
        }

        /// <summary>
        /// PDF version of the screen Dessiner. It fills and outlines the zone in one call and draws
        /// the pieces, then the cabin, then the codes, so in the PDF the codes are drawn over the
        /// cabin.
        /// </summary>
        public void Dessiner(ref Point trans, double echelle, int mode_affiche_codes, XGraphics gfx)
        {
            InfosPourDessin infos = new InfosPourDessin();
            infos.typeDessin = 'c';
            Rectangle rectangle = new Rectangle(
                new Point(trans.X + ZoneDessin.Left, trans.Y + ZoneDessin.Top),
                new Size(ZoneDessin.Width, ZoneDessin.Height)
                );
            gfx.DrawRectangle(PenBrush.getPenRectangle(ref infos), PenBrush.getBrushRectangle(this.infosCamion), rectangle);

            Point origine = new Point();
            origine.X = this.ZoneDessin.X;
            if (this.mode == '1')
                origine.Y = this.ZoneDessin.Y;
            else
                origine.Y = this.ZoneDessin.Height + this.ZoneDessin.Y;

            //On dessine les rectangles
            foreach (DessinRectangle rect in listeRectangles)
            {
                rect.Dessiner(this.mode, ref trans, ref origine, echelle, gfx);
            }

            //On dessine la cabine
            Rectangle rectCabine;
            rectCabine = new Rectangle();
            // Unlike the screen version, the PDF cabin is a square whose side is the zone height
            // times the width ratio, and X subtracts that side to keep the cabin left of the zone.
            rectCabine.X = rectangle.Left - (int)(echelle * AppConst.N_DISTANCE_CABINE_CAMION + rectangle.Height * AppConst.D_RATIO_TAILLE_CABINE_LARGEUR_CAMION);
            rectCabine.Width = (int)(rectangle.Height * AppConst.D_RATIO_TAILLE_CABINE_LARGEUR_CAMION);
            rectCabine.Height = rectCabine.Width;

            if (TypeVue == 'd')
                rectCabine.Y = rectangle.Bottom - rectangle.Height / 2 - rectCabine.Height / 2;
            else if (this.mode == '1')
                rectCabine.Y = rectangle.Top;
            else
                rectCabine.Y = rectangle.Bottom - rectCabine.Height;
            gfx.DrawRectangle(PenBrush.getBrushFillCabine(), rectCabine);

            if (mode_affiche_codes == AppConst.AFFICHE_CODE)
            {
                foreach (DessinRectangle rect in listeRectangles)
                {
                    if (TypeVue == 'd')
                    {
                        rect.AfficherCode(this.mode, ref trans, ref origine, echelle, gfx);
                    }
                    // In the PDF, view 'G' labels every foreground piece and does not skip
                    // typeDessin 'M' as the screen version does.
                    if (TypeVue == 'G' && rect.infosDessin.flagPremierPlan == '1')
                    {
                        rect.AfficherCode(this.mode, ref trans, ref origine, echelle, gfx);
                    }
                }
            }

        }

        /// <summary>
        /// Same placement as the screen DessinerCentreDeGravite; here the result is drawn with
        /// gfx.DrawEllipse and the outer tyre brush.
        /// </summary>
        public void DessinerCentreDeGravite(ref Point trans, Point centre, int rayon, double echelle, XGraphics gfx)
        {
            Rectangle rectangle;
            if (this.mode == '0')
                rectangle = new Rectangle(
                    new Point(trans.X + ZoneDessin.Left + (int)(echelle * (centre.X - rayon)), trans.Y + ZoneDessin.Bottom - (int)(echelle * (centre.Y + rayon))),
                    new Size(2 * (int)(echelle * rayon), 2 * (int)(echelle * rayon))
                    );
            else
                rectangle = new Rectangle(
                   new Point(trans.X + ZoneDessin.Left + (int)(echelle * (centre.X - rayon)), trans.Y + ZoneDessin.Top + (int)(echelle * (centre.Y - rayon))),
                    new Size(2 * (int)(echelle * rayon), 2 * (int)(echelle * rayon))
                );

            gfx.DrawEllipse(PenBrush.getBrushPneuExt(), rectangle);
        }

    }
}
