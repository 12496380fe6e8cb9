/*
 * A Windows Forms window shows a 3D view of the load identified by camionCourant, with rotation,
 * zoom, panning, block stepping and block selection. The constructor prepares the rotation through
 * LOADServices, fetches and decodes the drawing data into InfoDessinCamion3D, fits the scale and
 * centres the drawing. Every rotation button repeats one cycle: apply a rotation step, re-fetch
 * and decode the drawing text, then Invalidate so that Vue3D_Paint redraws using the shared trans
 * and echelle. Mouse handlers change trans for panning, and they hand the click point together
 * with trans and echelle to InfoDessinCamion3D for hit testing. An optional VueModeAffichage
 * companion window is created on demand, and its state follows this form through minimise,
 * deactivate and close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvnoTo
{
	/// <summary>
	/// Description résumée de Vue3D.
	/// </summary>
	public class Vue3D : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starting pixel offset of the drawing. It applies only until Centrer runs, or for good if
		/// the constructor returns early.
		/// </summary>
		private const int N_TRANS_DEFAUT_3D_X = 100;
		private const int N_TRANS_DEFAUT_3D_Y = 100;

		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button butZoomPlus;
		private System.Windows.Forms.Button butZoomMoins;
		private System.Windows.Forms.Button butXPlus;
		private System.Windows.Forms.Button butXMoins;
		private System.Windows.Forms.Button butXmoinsMoins;
		private System.Windows.Forms.Button butXplusPlus;
		private System.Windows.Forms.Button butYMoinsMoins;
		private System.Windows.Forms.Button butYPlusPlus;
		private System.Windows.Forms.Button butYMoins;
		private System.Windows.Forms.Button butYPlus;
		private System.Windows.Forms.Button butZMoinsMoins;
		private System.Windows.Forms.Button butZPlusPlus;
		private System.Windows.Forms.Button butZMoins;
		private System.Windows.Forms.Button butZPlus;
		private System.Windows.Forms.CheckBox checkResize;
		private System.Windows.Forms.Button butDessinMoins;
		private System.Windows.Forms.Button butDessinPlus;
		private System.Windows.Forms.Button butCentrer;
		private System.Windows.Forms.Button butResetAngles;
		private System.Windows.Forms.Button butSelectAffichage;

		/// <summary>
		/// Identifier passed to every LOADServices call and to the companion and info dialogs.
		/// </summary>
		string camionCourant = "";
		/// <summary>
		/// Pixel offset of the drawing origin. It is passed by ref to DessinerCamion and
		/// SelectionnerBloc, so painting and hit testing use the same offset that dragging and
		/// Centrer change.
		/// </summary>
		System.Drawing.Point trans = new System.Drawing.Point(0, 0);

		/// <summary>
		/// Mouse position at the last drag step. Panning adds the movement since this point, not
		/// since the button was pressed.
		/// </summary>
		System.Drawing.Point initialMove = new System.Drawing.Point(0, 0);
		DessinVue3D InfoDessinCamion3D = new DessinVue3D();
		/// <summary>
		/// Stays null until ActiverAffichage first runs. Resize, Deactivate and FormClosing all
		/// check for null before using it.
		/// </summary>
		VueModeAffichage modeAffichageDlg = null;


		/// <summary>
		/// Set to 1 between MouseDown and MouseUp. MouseMove pans only while it is 1.
		/// </summary>
		int modeDrag = 0;
		private System.Windows.Forms.GroupBox groupBoxX;
		private System.Windows.Forms.GroupBox groupBoxY;
		private System.Windows.Forms.GroupBox groupBoxZ;
		private System.Windows.Forms.Button butCleanDraw;
		private System.Windows.Forms.Button butFillDraw;
		/// <summary>
		/// Drawing scale passed to painting, hit testing and the Get*Max/Min extents. It is only
		/// changed by multiplying or dividing by 1.1, or by the fit rule in the constructor and
		/// checkResize_CheckedChanged.
		/// </summary>
		private double echelle = 1.0;

		/// <summary>
		/// Steps run in a fixed order: compute pile ranks, reset rotation, apply a zero rotation,
		/// then decode. If either of the first two calls fails, the constructor returns before the
		/// block count, scale and centring are set, and the window is not maximised.
		/// </summary>
		public Vue3D(string camion)
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			butZoomPlus.Text=Globals.getLibelle("ID_LIB_ZOOM_PLUS");
			butZoomMoins.Text=Globals.getLibelle("ID_LIB_ZOOM_MOINS");
			butXPlus.Text="+";
			butXMoins.Text="-";
			butXmoinsMoins.Text="--";
			butXplusPlus.Text="++";
			butYMoinsMoins.Text="--";
			butYPlusPlus.Text="++";
			butYMoins.Text="-";
			butYPlus.Text="+";
			butZMoinsMoins.Text="--";
			butZPlusPlus.Text="++";
			butZMoins.Text="-";
			butZPlus.Text="+";
			checkResize.Text=Globals.getLibelle("ID_LIB_RESIZE");
			butDessinMoins.Text=Globals.getLibelle("ID_LIB_DESSIN_MOINS");
			butDessinPlus.Text=Globals.getLibelle("ID_LIB_DESSIN_PLUS");
			butCentrer.Text=Globals.getLibelle("ID_LIB_CENTRER");
			butResetAngles.Text=Globals.getLibelle("ID_LIB_RESET_ANGLES");
			butSelectAffichage.Text=Globals.getLibelle("ID_LIB_SELECTION_AFFICHAGE");

			
			butCleanDraw.Text = Globals.getLibelle("ID_LIB_CLEAN_DRAW");
			butFillDraw.Text = Globals.getLibelle("ID_LIB_FILL_DRAW");

			this.Text=Globals.getLibelle("ID_LIB_VUE_3D");


			// Init des vars
			trans.X = N_TRANS_DEFAUT_3D_X;
			trans.Y = N_TRANS_DEFAUT_3D_Y;
			initialMove.X = 0;
			initialMove.Y = 0;
			echelle = 1.0;

			camionCourant = camion;

			int valRet;

			valRet=LOADServices.CalculRangsAffichage3DPiles(camionCourant);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme CalculRangsAffichage3DPiles");
				return;
			}


			valRet = LOADServices.ResetRotationCamion(camionCourant);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme ResetRotationCamion");
				return;
			}


			// A zero rotation still counts as applying the rotation. Decoding happens only when
			// this call succeeds, but the code after it runs in either case.
			valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}

			// On dessine tous les blocs
			InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsTotal-1;

            // The scale only shrinks to fit and never enlarges. With longueurCamion 600 and xMax
            // 800, echelle becomes 0.75. With longueurCamion 1000 and xMax 800, it stays 1.0.
            // Setting the box to Checked also raises CheckedChanged, and that handler computes the
            // same ratio.
            if (InfoDessinCamion3D.longueurCamion >= InfoDessinCamion3D.xMax)
            {
                echelle = 1.0;
                checkResize.CheckState = CheckState.Unchecked;
            }
            else
            {
                echelle = 1.0 * InfoDessinCamion3D.longueurCamion / InfoDessinCamion3D.xMax;
                checkResize.CheckState = CheckState.Checked;
            }

            Centrer();
            // Maximising raises Resize, and Vue3D_Resize calls Centrer again using the maximised
            // size.
            this.WindowState = FormWindowState.Maximized;
		}

		private void DessinerCamion3D(PaintEventArgs e)
		{
			InfoDessinCamion3D.DessinerCamion(ref trans, echelle, e);
		}
		/// <summary>
		/// Fetches the drawing description as delimited text, using "@", ";" and "$" as separators
		/// and a buffer limit. It then passes the text to InfoDessinCamion3D to decode. A failed
		/// fetch shows a message but still goes on to decode. An overflow flag of '1' stops before
		/// decoding, so the previously decoded drawing stays in place.
		/// </summary>
		private void DecoderInfosDessin3DCamion()
		{
			int valRet;
			String infosDessinCamion;
			char cDepassementCamion;


			valRet = LOADServices.GetInfosDessin3D(camionCourant, "@", ";", "$", AppConst.TAILLE_MAX_BUFFER, out infosDessinCamion, out cDepassementCamion);
			if (valRet != 1)
			{
				MessageBox.Show("Erreur GetInfosDessin3D");
			}

			if (cDepassementCamion == '1')
			{
				MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_CAMION_TROP_GRAND"));
				return;
			}


			// A decoding exception is caught here and shown as a message. In that case valRet
			// still holds the GetInfosDessin3D result when it is checked below.
			try
			{
				valRet = InfoDessinCamion3D.DecoderInfosDessin3DCamion(ref infosDessinCamion);
			}
			catch (Exception)
			{
				MessageBox.Show("Probleme decodage InfosDessinCamion");
			}
			
			if (valRet != 1)
			{
				MessageBox.Show("Probleme DecoderInfosDessin3DCamion");
			}
		}

		private void Vue3D_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DessinerCamion3D(e);
		}
		/// <summary>
		/// Multiplying by 1.1 and dividing by 1.1 undo each other, so two zoom-ins from 1.0 give
		/// 1.21. Unchecking checkResize makes its handler only repaint, so the manual scale is not
		/// overwritten by the fit rule.
		/// </summary>
		private void butZoomPlus_Click(object sender, System.EventArgs e)
		{
			echelle = echelle * 1.1;
			checkResize.CheckState = CheckState.Unchecked;
			Invalidate();
		}

		private void butZoomMoins_Click(object sender, System.EventArgs e)
		{
			echelle = echelle / 1.1;
			checkResize.CheckState = CheckState.Unchecked;
			Invalidate();
		}

		/// <summary>
		/// This fires for any mouse button and records the anchor point for panning.
		/// </summary>
		private void Vue3D_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			initialMove.X = e.X;
			initialMove.Y = e.Y;
			modeDrag = 1;
		}

		private void Vue3D_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			modeDrag = 0;
		}

		private void Vue3D_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(modeDrag==1)
			{
				// Adds the movement since the previous event and then moves the anchor. An anchor
				// of (10,10) and a move to (15,12) shift trans by (5,2).
				trans.X += e.X - initialMove.X;
				trans.Y += e.Y - initialMove.Y;
				initialMove.X = e.X;
				initialMove.Y = e.Y;
				Invalidate();
			}
		}

		/// <summary>
		/// Each rotation handler puts a step of 1 or 5, positive or negative, in exactly one of the
		/// three axis arguments (X here). It re-decodes only when the call returns 1, and repaints
		/// in both cases.
		/// </summary>
		private void butXPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, angleRotation, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butXMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, angleRotation, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butXplusPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, angleRotation, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butXmoinsMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, angleRotation, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		/// <summary>
		/// Same cycle as the X handlers, with the step in the second axis argument.
		/// </summary>
		private void butYPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, angleRotation, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butYMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, angleRotation, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();		
		}

		private void butYPlusPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, angleRotation, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butYMoinsMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, angleRotation, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		/// <summary>
		/// Same cycle, with the step in the third axis argument.
		/// </summary>
		private void butZPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, angleRotation);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butZMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -1;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, angleRotation);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butZPlusPlus_Click(object sender, System.EventArgs e)
		{
			int angleRotation = 5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, angleRotation);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		private void butZMoinsMoins_Click(object sender, System.EventArgs e)
		{
			int angleRotation = -5;

			int valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, angleRotation);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
			}
			else
			{
				DecoderInfosDessin3DCamion();
			}
			Invalidate();
		}

		/// <summary>
		/// Any state other than Unchecked, including Indeterminate, reapplies the fit rule used in
		/// the constructor. Unchecking keeps the current echelle and only repaints.
		/// </summary>
		private void checkResize_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkResize.CheckState!=CheckState.Unchecked)
			{
                if (InfoDessinCamion3D.longueurCamion >= InfoDessinCamion3D.xMax)
                {
                    echelle = 1.0;
                }
                else
                {
                    echelle = 1.0 * InfoDessinCamion3D.longueurCamion / InfoDessinCamion3D.xMax;
                }
			}
			Invalidate();
		}

		/// <summary>
		/// The visible block count is capped at nbBlocsTotal-1. With a total of 10, pressing
		/// repeatedly stops at 9. SelectionnerDernierBlocDessine runs after clamping, so it sees
		/// the final count.
		/// </summary>
		private void butDessinPlus_Click(object sender, System.EventArgs e)
		{
			InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsDessinVisible + 1;
			if(InfoDessinCamion3D.nbBlocsDessinVisible > InfoDessinCamion3D.nbBlocsTotal-1)
			{
				InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsTotal-1;
			}
			InfoDessinCamion3D.SelectionnerDernierBlocDessine();
			Invalidate();
		}

		private void butDessinMoins_Click(object sender, System.EventArgs e)
		{
			InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsDessinVisible - 1;
			// The lower bound is nbBlocsDessinMin, not zero.
			if(InfoDessinCamion3D.nbBlocsDessinVisible < InfoDessinCamion3D.nbBlocsDessinMin)
			{
				InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsDessinMin;
			}
			InfoDessinCamion3D.SelectionnerDernierBlocDessine();
			Invalidate();
		}

		/// <summary>
		/// The offset puts half the drawing's extent, measured at the current echelle, on either
		/// side of the form's centre. With Width 800 and xMax3D-xMin3D of 400, trans.X becomes
		/// 400-200=200. The division is integer and uses the outer form size.
		/// </summary>
		private void Centrer()
		{
			int xMax3D = InfoDessinCamion3D.GetXMax(echelle);
			int yMax3D = InfoDessinCamion3D.GetYMax(echelle);
			int xMin3D = InfoDessinCamion3D.GetXMin(echelle);
			int yMin3D = InfoDessinCamion3D.GetYMin(echelle);

			trans.X = (this.Width / 2 - (xMax3D - xMin3D) / 2);
			trans.Y = (this.Height / 2 - (yMax3D - yMin3D) / 2);
		}
		private void butCentrer_Click(object sender, System.EventArgs e)
		{
			Centrer();
			Invalidate();
		}

		/// <summary>
		/// Follows the same reset, zero rotation, fetch and decode sequence as the constructor, but
		/// returns on any failure before repainting. Unlike DecoderInfosDessin3DCamion, it has no
		/// try around decoding, so an exception from the decoder leaves this handler.
		/// </summary>
		private void butResetAngles_Click(object sender, System.EventArgs e)
		{
			String infosDessinCamion;
			int valRet;
			char cDepassementCamion;

			valRet = LOADServices.ResetRotationCamion(camionCourant);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme ResetRotationCamion");
				return;
			}
			valRet = LOADServices.AppliquerRotationSurCamion(camionCourant, 0, 0, 0);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme AppliquerRotationSurCamion");
				return;
			}


			valRet = LOADServices.GetInfosDessin3D(camionCourant, "@", ";", "$", AppConst.TAILLE_MAX_BUFFER, out infosDessinCamion, out cDepassementCamion);
			if (valRet != 1)
			{
				MessageBox.Show("Erreur GetInfosDessin3D");
				return;
			}

			if (cDepassementCamion == '1')
			{
				MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_CAMION_TROP_GRAND"));
				return;
			}

			valRet = InfoDessinCamion3D.DecoderInfosDessin3DCamion(ref infosDessinCamion);
			if(valRet!=1) 
			{
                MessageBox.Show("Probleme DecoderInfosDessin3DCamion");
			}

			Invalidate();


        }

        /// <summary>
        /// The return value and blocSelectionne are discarded. Only what SelectionnerBloc changes
        /// inside InfoDessinCamion3D affects the repaint.
        /// </summary>
        private void Vue3D_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
			DessinBloc3D blocSelectionne = new DessinBloc3D();
			InfoDessinCamion3D.SelectionnerBloc(new Point(e.X, e.Y), ref trans, echelle, ref blocSelectionne);
			Invalidate();
		}

		/// <summary>
		/// Creates the companion window once, links it back to this view and the current load, and
		/// shows it. Later calls only refresh its mode, so on the first call updateModeAffichage
		/// runs twice.
		/// </summary>
		private void ActiverAffichage()
		{
			if(modeAffichageDlg==null)
			{
				modeAffichageDlg = new VueModeAffichage();
				modeAffichageDlg.vueActive = this;  
				modeAffichageDlg.camion = camionCourant;
				modeAffichageDlg.updateModeAffichage();
				modeAffichageDlg.updateLegendes();
				modeAffichageDlg.Show();
			}
			modeAffichageDlg.updateModeAffichage();
		}
		private void butSelectAffichage_Click(object sender, System.EventArgs e)
		{
			ActiverAffichage();
			// Turning TopMost on and then off brings the companion window to the front without
			// leaving it pinned above other windows.
			modeAffichageDlg.TopMost=true;
			modeAffichageDlg.Show();
			modeAffichageDlg.WindowState = FormWindowState.Normal;
			modeAffichageDlg.TopMost=false;
			modeAffichageDlg.affichee = true;

		}
		/// <summary>
		/// ForcerFermeture is called before Close on the companion window, so the companion closes
		/// together with this form.
		/// </summary>
		private void Vue3D_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(modeAffichageDlg!=null)
			{
				modeAffichageDlg.ForcerFermeture();
				modeAffichageDlg.Close();
			}
		}

		/// <summary>
		/// A double click also raises MouseClick first. This handler opens the modal info dialog
		/// only when the hit test finds a block, and disposes the dialog after it returns.
		/// </summary>
		private void Vue3D_MouseDoubleClick(object sender, MouseEventArgs e)
		{

			DessinBloc3D blocSelectionne = new DessinBloc3D();
			bool bSelectionneOk;
			bSelectionneOk=InfoDessinCamion3D.SelectionnerBloc(new Point(e.X, e.Y), ref trans, echelle, ref blocSelectionne);
			if(bSelectionneOk)
			{
				VueInfosUCUCM infos = new VueInfosUCUCM(camionCourant,blocSelectionne.infosDessin.numero,'0');
				infos.ShowDialog();
				infos.Dispose();
			}
		}

		/// <summary>
		/// Minimising this form also minimises the companion window. Every size change re-centres
		/// the drawing, including the change to a minimised size, and a restore raises Resize
		/// again.
		/// </summary>
		private void Vue3D_Resize(object sender, EventArgs e)
		{
			if((this.WindowState==FormWindowState.Minimized)&&(modeAffichageDlg!=null))
			{
				modeAffichageDlg.WindowState = FormWindowState.Minimized;
			}
			Centrer();
			Invalidate();
		}

		/// <summary>
		/// The companion window is minimised only if it is still TopMost. TopMost is cleared in
		/// every case, so it does not stay above other applications.
		/// </summary>
		private void Vue3D_Deactivate(object sender, EventArgs e)
		{
			if(modeAffichageDlg!=null)
			{
				if(modeAffichageDlg.TopMost)
					modeAffichageDlg.WindowState = FormWindowState.Minimized;
				modeAffichageDlg.TopMost = false;
			}
		}

		/// <summary>
		/// Drops straight to the minimum count. Unlike butDessinMoins, it does not call
		/// SelectionnerDernierBlocDessine.
		/// </summary>
		private void butCleanDraw_Click(object sender, EventArgs e)
		{
			InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsDessinMin;
			Invalidate();
		}

		/// <summary>
		/// Shows the maximum count, nbBlocsTotal-1, the same value the constructor sets. It does
		/// not change the selection.
		/// </summary>
		private void butFillDraw_Click(object sender, EventArgs e)
		{
			// On dessine tous les blocs
			InfoDessinCamion3D.nbBlocsDessinVisible = InfoDessinCamion3D.nbBlocsTotal-1;
			Invalidate();
		}

		/// <summary>
		/// Disposes the designer component container if one exists, then lets the base Form dispose
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires every event handler used above. The designer captions are
		/// overwritten in the constructor by the Globals.getLibelle labels, and butSelectAffichage
		/// starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.butZoomPlus = new System.Windows.Forms.Button();
			this.butZoomMoins = new System.Windows.Forms.Button();
			this.butXPlus = new System.Windows.Forms.Button();
			this.butXMoins = new System.Windows.Forms.Button();
			this.butXmoinsMoins = new System.Windows.Forms.Button();
			this.butXplusPlus = new System.Windows.Forms.Button();
			this.butYMoinsMoins = new System.Windows.Forms.Button();
			this.butYPlusPlus = new System.Windows.Forms.Button();
			this.butYMoins = new System.Windows.Forms.Button();
			this.butYPlus = new System.Windows.Forms.Button();
			this.butZMoinsMoins = new System.Windows.Forms.Button();
			this.butZPlusPlus = new System.Windows.Forms.Button();
			this.butZMoins = new System.Windows.Forms.Button();
			this.butZPlus = new System.Windows.Forms.Button();
			this.checkResize = new System.Windows.Forms.CheckBox();
			this.butDessinMoins = new System.Windows.Forms.Button();
			this.butDessinPlus = new System.Windows.Forms.Button();
			this.butCentrer = new System.Windows.Forms.Button();
			this.butResetAngles = new System.Windows.Forms.Button();
			this.butSelectAffichage = new System.Windows.Forms.Button();
			this.groupBoxX = new System.Windows.Forms.GroupBox();
			this.groupBoxY = new System.Windows.Forms.GroupBox();
			this.groupBoxZ = new System.Windows.Forms.GroupBox();
			this.butCleanDraw = new System.Windows.Forms.Button();
			this.butFillDraw = new System.Windows.Forms.Button();
			this.groupBoxX.SuspendLayout();
			this.groupBoxY.SuspendLayout();
			this.groupBoxZ.SuspendLayout();
			this.SuspendLayout();
			// 
			// butZoomPlus
			// 
			this.butZoomPlus.Location = new System.Drawing.Point(12, 390);
			this.butZoomPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZoomPlus.Name = "butZoomPlus";
			this.butZoomPlus.Size = new System.Drawing.Size(73, 26);
			this.butZoomPlus.TabIndex = 0;
			this.butZoomPlus.Text = "zoom +";
			this.butZoomPlus.UseVisualStyleBackColor = true;
			this.butZoomPlus.Click += new System.EventHandler(this.butZoomPlus_Click);
			// 
			// butZoomMoins
			// 
			this.butZoomMoins.Location = new System.Drawing.Point(91, 391);
			this.butZoomMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZoomMoins.Name = "butZoomMoins";
			this.butZoomMoins.Size = new System.Drawing.Size(75, 25);
			this.butZoomMoins.TabIndex = 1;
			this.butZoomMoins.Text = "zoom -";
			this.butZoomMoins.UseVisualStyleBackColor = true;
			this.butZoomMoins.Click += new System.EventHandler(this.butZoomMoins_Click);
			// 
			// butXPlus
			// 
			this.butXPlus.Location = new System.Drawing.Point(5, 21);
			this.butXPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butXPlus.Name = "butXPlus";
			this.butXPlus.Size = new System.Drawing.Size(41, 26);
			this.butXPlus.TabIndex = 2;
			this.butXPlus.Text = "+";
			this.butXPlus.UseVisualStyleBackColor = true;
			this.butXPlus.Click += new System.EventHandler(this.butXPlus_Click);
			// 
			// butXMoins
			// 
			this.butXMoins.Location = new System.Drawing.Point(5, 49);
			this.butXMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butXMoins.Name = "butXMoins";
			this.butXMoins.Size = new System.Drawing.Size(41, 26);
			this.butXMoins.TabIndex = 3;
			this.butXMoins.Text = "-";
			this.butXMoins.UseVisualStyleBackColor = true;
			this.butXMoins.Click += new System.EventHandler(this.butXMoins_Click);
			// 
			// butXmoinsMoins
			// 
			this.butXmoinsMoins.Location = new System.Drawing.Point(68, 49);
			this.butXmoinsMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butXmoinsMoins.Name = "butXmoinsMoins";
			this.butXmoinsMoins.Size = new System.Drawing.Size(41, 26);
			this.butXmoinsMoins.TabIndex = 5;
			this.butXmoinsMoins.Text = "--";
			this.butXmoinsMoins.UseVisualStyleBackColor = true;
			this.butXmoinsMoins.Click += new System.EventHandler(this.butXmoinsMoins_Click);
			// 
			// butXplusPlus
			// 
			this.butXplusPlus.Location = new System.Drawing.Point(68, 21);
			this.butXplusPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butXplusPlus.Name = "butXplusPlus";
			this.butXplusPlus.Size = new System.Drawing.Size(41, 26);
			this.butXplusPlus.TabIndex = 4;
			this.butXplusPlus.Text = "++";
			this.butXplusPlus.UseVisualStyleBackColor = true;
			this.butXplusPlus.Click += new System.EventHandler(this.butXplusPlus_Click);
			// 
			// butYMoinsMoins
			// 
			this.butYMoinsMoins.Location = new System.Drawing.Point(68, 43);
			this.butYMoinsMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butYMoinsMoins.Name = "butYMoinsMoins";
			this.butYMoinsMoins.Size = new System.Drawing.Size(41, 26);
			this.butYMoinsMoins.TabIndex = 9;
			this.butYMoinsMoins.Text = "--";
			this.butYMoinsMoins.UseVisualStyleBackColor = true;
			this.butYMoinsMoins.Click += new System.EventHandler(this.butYMoinsMoins_Click);
			// 
			// butYPlusPlus
			// 
			this.butYPlusPlus.Location = new System.Drawing.Point(68, 15);
			this.butYPlusPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butYPlusPlus.Name = "butYPlusPlus";
			this.butYPlusPlus.Size = new System.Drawing.Size(41, 26);
			this.butYPlusPlus.TabIndex = 8;
			this.butYPlusPlus.Text = "++";
			this.butYPlusPlus.UseVisualStyleBackColor = true;
			this.butYPlusPlus.Click += new System.EventHandler(this.butYPlusPlus_Click);
			// 
			// butYMoins
			// 
			this.butYMoins.Location = new System.Drawing.Point(5, 43);
			this.butYMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butYMoins.Name = "butYMoins";
			this.butYMoins.Size = new System.Drawing.Size(41, 26);
			this.butYMoins.TabIndex = 7;
			this.butYMoins.Text = "-";
			this.butYMoins.UseVisualStyleBackColor = true;
			this.butYMoins.Click += new System.EventHandler(this.butYMoins_Click);
			// 
			// butYPlus
			// 
			this.butYPlus.Location = new System.Drawing.Point(5, 15);
			this.butYPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butYPlus.Name = "butYPlus";
			this.butYPlus.Size = new System.Drawing.Size(41, 26);
			this.butYPlus.TabIndex = 6;
			this.butYPlus.Text = "+";
			this.butYPlus.UseVisualStyleBackColor = true;
			this.butYPlus.Click += new System.EventHandler(this.butYPlus_Click);
			// 
			// butZMoinsMoins
			// 
			this.butZMoinsMoins.Location = new System.Drawing.Point(68, 46);
			this.butZMoinsMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZMoinsMoins.Name = "butZMoinsMoins";
			this.butZMoinsMoins.Size = new System.Drawing.Size(41, 26);
			this.butZMoinsMoins.TabIndex = 13;
			this.butZMoinsMoins.Text = "--";
			this.butZMoinsMoins.UseVisualStyleBackColor = true;
			this.butZMoinsMoins.Click += new System.EventHandler(this.butZMoinsMoins_Click);
			// 
			// butZPlusPlus
			// 
			this.butZPlusPlus.Location = new System.Drawing.Point(68, 17);
			this.butZPlusPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZPlusPlus.Name = "butZPlusPlus";
			this.butZPlusPlus.Size = new System.Drawing.Size(41, 26);
			this.butZPlusPlus.TabIndex = 12;
			this.butZPlusPlus.Text = "++";
			this.butZPlusPlus.UseVisualStyleBackColor = true;
			this.butZPlusPlus.Click += new System.EventHandler(this.butZPlusPlus_Click);
			// 
			// butZMoins
			// 
			this.butZMoins.Location = new System.Drawing.Point(5, 46);
			this.butZMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZMoins.Name = "butZMoins";
			this.butZMoins.Size = new System.Drawing.Size(41, 26);
			this.butZMoins.TabIndex = 11;
			this.butZMoins.Text = "-";
			this.butZMoins.UseVisualStyleBackColor = true;
			this.butZMoins.Click += new System.EventHandler(this.butZMoins_Click);
			// 
			// butZPlus
			// 
			this.butZPlus.Location = new System.Drawing.Point(5, 17);
			this.butZPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butZPlus.Name = "butZPlus";
			this.butZPlus.Size = new System.Drawing.Size(41, 26);
			this.butZPlus.TabIndex = 10;
			this.butZPlus.Text = "+";
			this.butZPlus.UseVisualStyleBackColor = true;
			this.butZPlus.Click += new System.EventHandler(this.butZPlus_Click);
			// 
			// checkResize
			// 
			this.checkResize.AutoSize = true;
			this.checkResize.Location = new System.Drawing.Point(12, 422);
			this.checkResize.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.checkResize.Name = "checkResize";
			this.checkResize.Size = new System.Drawing.Size(73, 21);
			this.checkResize.TabIndex = 14;
			this.checkResize.Text = "Resize";
			this.checkResize.UseVisualStyleBackColor = true;
			this.checkResize.CheckedChanged += new System.EventHandler(this.checkResize_CheckedChanged);
			// 
			// butDessinMoins
			// 
			this.butDessinMoins.Location = new System.Drawing.Point(11, 279);
			this.butDessinMoins.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butDessinMoins.Name = "butDessinMoins";
			this.butDessinMoins.Size = new System.Drawing.Size(127, 25);
			this.butDessinMoins.TabIndex = 16;
			this.butDessinMoins.Text = "dessin -";
			this.butDessinMoins.UseVisualStyleBackColor = true;
			this.butDessinMoins.Click += new System.EventHandler(this.butDessinMoins_Click);
			// 
			// butDessinPlus
			// 
			this.butDessinPlus.Location = new System.Drawing.Point(12, 247);
			this.butDessinPlus.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butDessinPlus.Name = "butDessinPlus";
			this.butDessinPlus.Size = new System.Drawing.Size(127, 26);
			this.butDessinPlus.TabIndex = 15;
			this.butDessinPlus.Text = "dessin +";
			this.butDessinPlus.UseVisualStyleBackColor = true;
			this.butDessinPlus.Click += new System.EventHandler(this.butDessinPlus_Click);
			// 
			// butCentrer
			// 
			this.butCentrer.Location = new System.Drawing.Point(3, 452);
			this.butCentrer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butCentrer.Name = "butCentrer";
			this.butCentrer.Size = new System.Drawing.Size(180, 26);
			this.butCentrer.TabIndex = 19;
			this.butCentrer.Text = "Centrer";
			this.butCentrer.UseVisualStyleBackColor = true;
			this.butCentrer.Click += new System.EventHandler(this.butCentrer_Click);
			// 
			// butResetAngles
			// 
			this.butResetAngles.Location = new System.Drawing.Point(3, 484);
			this.butResetAngles.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butResetAngles.Name = "butResetAngles";
			this.butResetAngles.Size = new System.Drawing.Size(180, 26);
			this.butResetAngles.TabIndex = 20;
			this.butResetAngles.Text = "Reset Angles";
			this.butResetAngles.UseVisualStyleBackColor = true;
			this.butResetAngles.Click += new System.EventHandler(this.butResetAngles_Click);
			// 
			// butSelectAffichage
			// 
			this.butSelectAffichage.Location = new System.Drawing.Point(3, 518);
			this.butSelectAffichage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butSelectAffichage.Name = "butSelectAffichage";
			this.butSelectAffichage.Size = new System.Drawing.Size(180, 37);
			this.butSelectAffichage.TabIndex = 21;
			this.butSelectAffichage.Text = "Selection Affichage";
			this.butSelectAffichage.UseVisualStyleBackColor = true;
			this.butSelectAffichage.Visible = false;
			this.butSelectAffichage.Click += new System.EventHandler(this.butSelectAffichage_Click);
			// 
			// groupBoxX
			// 
			this.groupBoxX.Controls.Add(this.butXPlus);
			this.groupBoxX.Controls.Add(this.butXMoins);
			this.groupBoxX.Controls.Add(this.butXplusPlus);
			this.groupBoxX.Controls.Add(this.butXmoinsMoins);
			this.groupBoxX.Location = new System.Drawing.Point(15, 7);
			this.groupBoxX.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxX.Name = "groupBoxX";
			this.groupBoxX.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxX.Size = new System.Drawing.Size(124, 76);
			this.groupBoxX.TabIndex = 22;
			this.groupBoxX.TabStop = false;
			this.groupBoxX.Text = "X";
			// 
			// groupBoxY
			// 
			this.groupBoxY.Controls.Add(this.butYPlus);
			this.groupBoxY.Controls.Add(this.butYMoins);
			this.groupBoxY.Controls.Add(this.butYPlusPlus);
			this.groupBoxY.Controls.Add(this.butYMoinsMoins);
			this.groupBoxY.Location = new System.Drawing.Point(15, 89);
			this.groupBoxY.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxY.Name = "groupBoxY";
			this.groupBoxY.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxY.Size = new System.Drawing.Size(123, 71);
			this.groupBoxY.TabIndex = 23;
			this.groupBoxY.TabStop = false;
			this.groupBoxY.Text = "Y";
			// 
			// groupBoxZ
			// 
			this.groupBoxZ.Controls.Add(this.butZPlus);
			this.groupBoxZ.Controls.Add(this.butZMoins);
			this.groupBoxZ.Controls.Add(this.butZPlusPlus);
			this.groupBoxZ.Controls.Add(this.butZMoinsMoins);
			this.groupBoxZ.Location = new System.Drawing.Point(15, 167);
			this.groupBoxZ.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxZ.Name = "groupBoxZ";
			this.groupBoxZ.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.groupBoxZ.Size = new System.Drawing.Size(123, 74);
			this.groupBoxZ.TabIndex = 24;
			this.groupBoxZ.TabStop = false;
			this.groupBoxZ.Text = "Z";
			// 
			// butCleanDraw
			// 
			this.butCleanDraw.Location = new System.Drawing.Point(11, 313);
			this.butCleanDraw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butCleanDraw.Name = "butCleanDraw";
			this.butCleanDraw.Size = new System.Drawing.Size(128, 26);
			this.butCleanDraw.TabIndex = 25;
			this.butCleanDraw.Text = "Clean Draw";
			this.butCleanDraw.UseVisualStyleBackColor = true;
			this.butCleanDraw.Click += new System.EventHandler(this.butCleanDraw_Click);
			// 
			// butFillDraw
			// 
			this.butFillDraw.Location = new System.Drawing.Point(11, 343);
			this.butFillDraw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.butFillDraw.Name = "butFillDraw";
			this.butFillDraw.Size = new System.Drawing.Size(128, 26);
			this.butFillDraw.TabIndex = 26;
			this.butFillDraw.Text = "Fill Draw";
			this.butFillDraw.UseVisualStyleBackColor = true;
			this.butFillDraw.Click += new System.EventHandler(this.butFillDraw_Click);
			// 
			// Vue3D
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(751, 636);
			this.Controls.Add(this.butFillDraw);
			this.Controls.Add(this.butCleanDraw);
			this.Controls.Add(this.groupBoxZ);
			this.Controls.Add(this.groupBoxY);
			this.Controls.Add(this.groupBoxX);
			this.Controls.Add(this.butSelectAffichage);
			this.Controls.Add(this.butResetAngles);
			this.Controls.Add(this.butCentrer);
			this.Controls.Add(this.butDessinMoins);
			this.Controls.Add(this.butDessinPlus);
			this.Controls.Add(this.checkResize);
			this.Controls.Add(this.butZoomMoins);
			this.Controls.Add(this.butZoomPlus);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "Vue3D";
			this.Text = "Vue3D";
			this.Deactivate += new System.EventHandler(this.Vue3D_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Vue3D_FormClosing);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Vue3D_Paint);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Vue3D_MouseClick);
			this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Vue3D_MouseDoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Vue3D_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Vue3D_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Vue3D_MouseUp);
			this.Resize += new System.EventHandler(this.Vue3D_Resize);
			this.groupBoxX.ResumeLayout(false);
			this.groupBoxY.ResumeLayout(false);
			this.groupBoxZ.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
