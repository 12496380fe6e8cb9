/*
 * Draws a truck's load as three 2D projections (top, right and left) by forwarding each call to
 * three Vue2D objects held in public fields. Every view receives the same translation, scale and
 * paint event, so all three draw with one coordinate transform. A draw first sets each view's
 * projection type, draws the three views, frames the selected rectangle, and then, only when codes
 * are displayed, marks the centre of gravity using the three coordinate fields that callers set
 * directly.
 */
using System.Drawing;

namespace EvnoTo
{
    class DessinVue2D
    {
        #region Methodes publiques

        /// <summary>
        /// All three views share the same InfosCamion reference as this object, so later changes to
        /// that object are seen by every view.
        /// </summary>
        public void setInfosCamion( InfosCamion infosCamionIn)
        {
            infosCamion = infosCamionIn;
            vueDeDessus.setInfosCamion( infosCamion);
            vueDeDroite.setInfosCamion( infosCamion);
            vueDeGauche.setInfosCamion( infosCamion);
        }

        /// <summary>
        /// This clears only the three views; infosCamion and the centre-of-gravity fields keep
        /// their values.
        /// </summary>
        public void Reset()
        {
            vueDeDessus.Reset();
            vueDeDroite.Reset();
            vueDeGauche.Reset();
        }

        public void DeselectionnerRectangles()
        {
            vueDeDroite.DeselectionnerRectangles();
            vueDeDessus.DeselectionnerRectangles();
            vueDeGauche.DeselectionnerRectangles();
        }

        /// <summary>
        /// trans is passed by ref, so if one view changes the translation, the views called after
        /// it use the changed value.
        /// </summary>
        public void SelectionnerRectangle( System.Drawing.Point point, ref System.Drawing.Point trans, double echelle)
        {
            vueDeDroite.SelectionnerRectangle( point, ref trans, echelle);
            vueDeDessus.SelectionnerRectangle( point, ref trans, echelle);
            vueDeGauche.SelectionnerRectangle( point, ref trans, echelle);
        }

        /// <summary>
        /// Returns the first hit, checking right, then top, then left. Each callee must assign the
        /// out parameter, so on false, rect holds whatever the left view set last.
        /// </summary>
        public bool GetRectangleFromPoint( System.Drawing.Point point,
            ref System.Drawing.Point trans, double echelle, out DessinRectangle rect)
        {
            rect = new DessinRectangle();
             
            if( vueDeDroite.GetRectangleFromPoint( point, ref trans, echelle, out rect))
                return true;
            if( vueDeDessus.GetRectangleFromPoint( point, ref trans, echelle, out rect))
                return true;
            if( vueDeGauche.GetRectangleFromPoint(point, ref trans, echelle, out rect))
                return true;

            return false;
        }

        #endregion
        #region Methodes privees

        /// <summary>
        /// Called after the three views are drawn, so the frame is painted on top of them.
        /// </summary>
        private void EncadrerRectangleSelectionne(ref System.Drawing.Point trans,
                                                        double echelle,
                                                        System.Windows.Forms.PaintEventArgs e)
        {
            //
            //	Selection du rectangle
            //
            vueDeDroite.EncadrerRectangleSelectionne(ref trans, echelle, e);
            vueDeDessus.EncadrerRectangleSelectionne(ref trans, echelle, e);
            vueDeGauche.EncadrerRectangleSelectionne(ref trans, echelle, e);


        }

        /// <summary>
        /// Builds a square of side 2*rayon centred on the point; for example, centre (50,40) with
        /// rayon 5 gives a 10x10 box at (45,35).
        /// </summary>
        private void dessinerCentreDeGravite(System.Drawing.Point centre,
                                            int rayon,
                                            System.Windows.Forms.PaintEventArgs e)
        {
            Rectangle r = new Rectangle( new Point( centre.X - rayon, centre.Y - rayon), new Size( 2 * rayon, 2 * rayon));
            e.Graphics.FillEllipse(PenBrush.getBrushPneuExt(), r);
        }

        #endregion

        #region Methodes

        /// <summary>
        /// The views are constructed with '0', so their projection types are set here on every
        /// draw, before the views draw.
        /// </summary>
        public void DessinerCamion(ref System.Drawing.Point trans,
                                            double echelle,
                                            int mode_affiche_codes,
                                            System.Windows.Forms.PaintEventArgs e)
        {
            //
            //	Dessin des vue de dessus  de droite et de gauche
            //
            vueDeDroite.typeVue = AppConst.C_TYPE_VUE_DG;
            vueDeDessus.typeVue = AppConst.C_TYPE_VUE_DESSUS;
            vueDeGauche.typeVue = AppConst.C_TYPE_VUE_DG;

            vueDeDroite.Dessiner(ref trans, echelle, mode_affiche_codes, e);
            vueDeDessus.Dessiner(ref trans, echelle, mode_affiche_codes, e);
            vueDeGauche.Dessiner(ref trans, echelle, mode_affiche_codes, e);
            // Framing comes after all three drawings so that no view paints over the selection
            // frame.
            EncadrerRectangleSelectionne(ref trans, echelle, e);

             //
            //	Dessin du centre de gravite
            //
            if (mode_affiche_codes == AppConst.AFFICHE_CODE)
            {
                // The side views take (x, z) and the top view takes (x, y). The radius is scaled
                // and truncated, so a scale of 1.5 gives 7 (from 7.5).
                System.Drawing.Point pt;
                pt = new System.Drawing.Point(0, 0);

                pt.X = xCentreDeGravite;
                pt.Y = zCentreDeGravite;
                vueDeDroite.DessinerCentreDeGravite(ref trans, pt, (int)(AppConst.N_RAYON_CENTRE_GRAVITE * echelle), echelle, e);
                pt.X = xCentreDeGravite;
                pt.Y = zCentreDeGravite;
                vueDeGauche.DessinerCentreDeGravite(ref trans, pt, (int)(AppConst.N_RAYON_CENTRE_GRAVITE * echelle), echelle, e);
                pt.X = xCentreDeGravite;
                pt.Y = yCentreDeGravite;
                vueDeDessus.DessinerCentreDeGravite(ref trans, pt, (int)(AppConst.N_RAYON_CENTRE_GRAVITE * echelle), echelle, e);
            }
        }

        #endregion

        #region Attributs

        /// <summary>
        /// All three views start with the same '0' code; DessinerCamion gives them their real
        /// types.
        /// </summary>
        public Vue2D vueDeDessus = new Vue2D( '0');
        public Vue2D vueDeDroite = new Vue2D( '0');
        public Vue2D vueDeGauche = new Vue2D( '0');
        InfosCamion infosCamion;

        /// <summary>
        /// Callers set these fields directly; they are not copied from infosCamion, even though
        /// InfosCamion has fields with the same names.
        /// </summary>
        public int xCentreDeGravite = 0;
        public int yCentreDeGravite = 0;
        public int zCentreDeGravite = 0;

        #endregion

    }
}
