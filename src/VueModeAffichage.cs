/*
 * Lets the user choose how boxes are coloured and shows the matching legend. Each radio button
 * writes a mode letter into the shared static PenBrush.modeColoriage, invalidates vueActive so it
 * repaints with the new colouring, and refills dataGridLegende from a list of labels, each ended
 * by '@'. updateLegendes fetches the lists for camion from LOADServices; the density labels are
 * fixed and built once. Closing only minimizes the window unless ForcerFermeture was called first,
 * in which case the colouring mode in force at construction is restored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoTo
{
	/// <summary>
	/// Description résumée de VueModeAffichage.
	/// </summary>
	public partial class VueModeAffichage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Mode in force when the window was built, put back when a forced close goes through.
		/// </summary>
		char memoireModeColoriage = 'U';
		public string camion = "";

		char forcageFermeture = '0'; // '1' si il y a forçage
		/// <summary>
		/// False when minimized, including the minimize done on a cancelled close; true after any
		/// other size change.
		/// </summary>
		public bool affichee;

		/// <summary>
		/// False until the first dessinerLegende call, which then fills the density legend once
		/// before the mode switch.
		/// </summary>
		bool initOK;
		/// <summary>
		/// Measured after InitializeComponent; SizeChanged keeps the window-to-grid margins fixed
		/// and uses the grid sizes as its minimum.
		/// </summary>
		int largeurGridInit;
		int largeurVueInit;
		int hauteurGridInit;
		int hauteurVueInit;

		/// <summary>
		/// Set from outside; while it is null, mode changes repaint nothing.
		/// </summary>
		public System.Windows.Forms.Form vueActive;

		/// <summary>
		/// Each count gives how many '@'-ended labels remplirGridAvecListe reads from the list
		/// beside it; updateLegendes fills them.
		/// </summary>
		int nbPackagingType;
		string listePackagingType;

		int nbGaresDestination;
		string listeGaresDestination;

		int nbGaresExpedition;
		string listeGaresExpedition;

		int nbFournisseurs;
		string listeFournisseurs;

		string listeDatesConsommation;
		int nbDatesConsommation;

		/// <summary>
		/// Must match the eight labels built by calculLegendeDensite, or the grid reads too few or
		/// too many.
		/// </summary>
		int nbDensites = 8;
		string listeDensites;

		// max 8 valeurs
		public VueModeAffichage()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
			//
			// Ajoutez tout code de constructeur après l'appel à InitializeComponent
			//
			this.Text = Globals.getLibelle("ID_LIB_MODE_AFFICHAGE");

			memoireModeColoriage = PenBrush.modeColoriage;


			dataGridLegende.ColumnHeadersVisible = false;
			dataGridLegende.RowHeadersVisible = false;
			// Column 0 is a 50 pixel colour swatch, column 1 the label sized to its content.
			Font gridCellFont = new Font(dataGridLegende.Font.Name, 8);
			dataGridLegende.Font = gridCellFont;
			dataGridLegende.ColumnCount = 2;
			dataGridLegende.Columns[0].Width = 50;
			dataGridLegende.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			// The density labels don't depend on camion, so they are built once here.
			calculLegendeDensite();

			largeurGridInit  = dataGridLegende.Width;
			largeurVueInit = this.Width;
			hauteurGridInit  = dataGridLegende.Height;
			hauteurVueInit = this.Height;
		}

		/// <summary>
		/// CheckedChanged fires for the button being unchecked as well as the one being checked;
		/// the Checked test makes only the new choice act. The mode letters here must match those
		/// in dessinerLegende and updateModeAffichage.
		/// </summary>
		private void radUCUCM_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radUCUCM.Checked)
			{
				PenBrush.modeColoriage = 'U';
				dessinerVueActive();
				dessinerLegende();
			}
		}

		private void radDensite_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radDensite.Checked)
			{
				PenBrush.modeColoriage = 'd';
				dessinerVueActive();
				dessinerLegende();
			}
		}


		/// <summary>
		/// Without a forced close the close is cancelled and the window is minimized and taken off
		/// top-most, so it can be shown again later.
		/// </summary>
		private void VueModeAffichage_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (forcageFermeture != '1')
			{
				this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				this.affichee = false;
				e.Cancel = true;
				base.OnClosing(e);
				this.TopMost = false;

			}
			else
			{
				PenBrush.modeColoriage = memoireModeColoriage;
			}
		}

		/// <summary>
		/// The grid follows the window but never shrinks under its designed size. Example: window
		/// 476 wide, grid 153, window dragged to 576 gives a grid of 253, and back to 476 a grid of
		/// 153.
		/// </summary>
		private void VueModeAffichage_SizeChanged(object sender, System.EventArgs e)
		{
			// A minimize, including the one from a cancelled close, leaves the grid size alone.
			if(this.WindowState == System.Windows.Forms.FormWindowState.Minimized)
			{
				this.affichee = false;
			} 
			else 
			{
				this.affichee = true;
				int nouvelleLargeurGrid = this.Width - (largeurVueInit-largeurGridInit);
				dataGridLegende.Width = Math.Max(nouvelleLargeurGrid, largeurGridInit);
				int nouvelleHauteurGrid = this.Height - (hauteurVueInit-hauteurGridInit);
				dataGridLegende.Height = Math.Max(nouvelleHauteurGrid, hauteurGridInit);
			}
		}

		/// <summary>
		/// Must be called before Close for the window to really close.
		/// </summary>
		public void ForcerFermeture()
		{
			forcageFermeture = '1';
		}

		private void radioGareExpedition_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radGareExpedition.Checked)
			{
				PenBrush.modeColoriage = 'E';
				dessinerVueActive();
				dessinerLegende();
			}
		}

		private void radioGareDestination_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radGareDestination.Checked)
			{
				PenBrush.modeColoriage = 'S';
				dessinerVueActive();
				dessinerLegende();
			}
		}

		private void radioFournisseur_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radFournisseur.Checked)
			{
				PenBrush.modeColoriage = 'F';
				dessinerVueActive();
				dessinerLegende();
			}
		}

		private void radConsumptionDate_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radConsumptionDate.Checked)
			{
				PenBrush.modeColoriage = 'D';
				dessinerVueActive();
				dessinerLegende();
			}
		}

		private void dessinerVueActive()
		{
			if (vueActive != null)
			{
				vueActive.Invalidate();
			}
		}

		/// <summary>
		/// The five lists are fetched in order; the first call not returning 1 shows a message and
		/// stops, so the later lists keep their old values and the legend is not redrawn.
		/// </summary>
		public void updateLegendes()
		{
			int retour;
			retour = LOADServices.GetListePackagingTypePourLegende(camion, "@", out  nbPackagingType, ref listePackagingType);
			if (retour != 1) 
			{
				MessageBox.Show("Probleme GetListePackagingTypePourLegende");
				return;
			}
			retour = LOADServices.GetListeFournisseursPourLegende(camion, "@", out  nbFournisseurs, ref listeFournisseurs);
			if (retour != 1) 
			{
				MessageBox.Show("Probleme GetListeFournisseursPourLegende");
				return;
			}
			retour = LOADServices.GetListeGaresExpeditionPourLegende(camion, "@", out  nbGaresExpedition, ref listeGaresExpedition);
			if (retour != 1) 
			{
				MessageBox.Show("Probleme GetListeGaresExpeditionPourLegende");
				return;
			}
			retour = LOADServices.GetListeGaresDestinationPourLegende(camion, "@", out  nbGaresDestination, ref listeGaresDestination);
			if (retour != 1) 
			{
				MessageBox.Show("Probleme GetListeGaresDestinationPourLegende");
				return;
			}
			retour = LOADServices.GetListeDatesConsommationPourLegende(camion, "@", out  nbDatesConsommation, ref listeDatesConsommation);
			if (retour != 1) 
			{
				MessageBox.Show("Probleme GetListeDatesConsommationPourLegende");
				return;
			}

			dessinerLegende();
		}

		/// <summary>
		/// Each label ends with '@', the separator remplirGridAvecListe splits on.
		/// </summary>
		void calculLegendeDensite()
		{
			listeDensites = "";
			listeDensites += "< 50 Kg/m²@";
			listeDensites += "50 to 100 Kg/m²@";
			listeDensites += "100 to 200 Kg/m²@";
			listeDensites += "200 to 300 Kg/m²@";
			listeDensites += "300 to 400 Kg/m²@";
			listeDensites += "400 to 600 Kg/m²@";
			listeDensites += "600 to 1000 Kg/m²@";
			listeDensites += "> 1000 Kg/m²@";
		}

		/// <summary>
		/// Clears and hides the grid, then reads nbRows labels; row i gets the label and swatch
		/// colour i, with text and background the same colour so only the colour shows. Example:
		/// "A@B@" with 2 gives rows A and B. With nbRows zero or less, or when a label can't be
		/// read, it returns with the grid hidden; the callers here show it again right after.
		/// </summary>
		void remplirGridAvecListe(ref string liste, int nbRows)
		{
			dataGridLegende.Rows.Clear();
			dataGridLegende.Visible = false;
			if (nbRows <= 0) return;
			dataGridLegende.RowCount = nbRows;

			int curseurRecherche = 0;
			int nextCurseurRecherche;
			DataGridViewCellStyle monStyleCell;
			string candidat;
			int retour;

			for (int i = 0; i < dataGridLegende.RowCount; i++)
			{
				retour = ClassUtils.GetNextChampByRef(ref liste, "@", curseurRecherche,
					out candidat, out nextCurseurRecherche);
				if (retour != 1)
				{
					System.Windows.Forms.MessageBox.Show(Globals.getLibelle("ID_LIB_MESSAGE_PB_DECODAGE_DESSIN"));
					return;
				}
				curseurRecherche = nextCurseurRecherche;

				dataGridLegende.Rows[i].Cells[0].Value = "";
				dataGridLegende.Rows[i].Cells[1].Value = candidat;
				monStyleCell = new DataGridViewCellStyle();
				monStyleCell.BackColor = PenBrush.getCouleurPourGridLegende(i);
				monStyleCell.ForeColor = PenBrush.getCouleurPourGridLegende(i);
				dataGridLegende[0, i].Style = monStyleCell;
				// A selected cell shows a transparent background and black text in place of the
				// default highlight.
				dataGridLegende[0, i].Style.SelectionBackColor = Color.Transparent;
				dataGridLegende[0, i].Style.SelectionForeColor = Color.Black;
				dataGridLegende[1, i].Style.SelectionBackColor = Color.Transparent;
				dataGridLegende[1, i].Style.SelectionForeColor = Color.Black;
			}
			// Leaves no current cell, so no row starts highlighted.
			dataGridLegende.CurrentCell = null;

			dataGridLegende.Visible = true;
			dataGridLegende.ReadOnly = true;
			dataGridLegende.Refresh(); 
		}

		private void dessinerLegendeUCUM()
		{
			remplirGridAvecListe(ref listePackagingType, nbPackagingType);
			dataGridLegende.Visible = true;
		}

		private void dessinerLegendeDensite()
		{
			remplirGridAvecListe(ref listeDensites, this.nbDensites);
			dataGridLegende.Visible = true;
		}

		private void dessinerLegendeGareExpedition()
		{
			remplirGridAvecListe(ref listeGaresExpedition, nbGaresExpedition);
			dataGridLegende.Visible = true;
		}

		private void dessinerLegendeGareDestination()
		{
			remplirGridAvecListe(ref listeGaresDestination, nbGaresDestination);
			dataGridLegende.Visible = true;
		}

		private void dessinerLegendeFournisseur()
		{
			remplirGridAvecListe(ref listeFournisseurs, nbFournisseurs);
			dataGridLegende.Visible = true;
		}

		private void dessinerLegendeDateConsommation()
		{
			remplirGridAvecListe(ref listeDatesConsommation, nbDatesConsommation);
			dataGridLegende.Visible = true;
		}

		private void cacherLegende()
		{
			dataGridLegende.Visible = false;
		}

		/// <summary>
		/// Mode 'T' and any unknown letter hide the grid.
		/// </summary>
		private void dessinerLegende()
		{
			if (!initOK)
			{
				dessinerLegendeDensite();
				initOK = true;
			}

			switch (PenBrush.modeColoriage)
			{
				case 'U' : dessinerLegendeUCUM();            break;
				case 'd' : dessinerLegendeDensite();         break;
				case 'E' : dessinerLegendeGareExpedition();  break;
				case 'S' : dessinerLegendeGareDestination(); break;
				case 'F' : dessinerLegendeFournisseur();     break;
				case 'D' : dessinerLegendeDateConsommation();     break;
				case 'T' : 
				default  : cacherLegende(); break;
			} 
		}

		/// <summary>
		/// Checking a radio that was unchecked runs its CheckedChanged handler, which repaints
		/// vueActive; for 'T' or an unknown letter that handler also sets the mode to 'U'. If the
		/// radio was already checked no handler runs, so the legend is redrawn here in both cases.
		/// </summary>
		public void updateModeAffichage()
		{
			switch (PenBrush.modeColoriage)
			{
				case 'U' : radUCUCM.Checked = true;       break;
				case 'd' : radDensite.Checked = true;     break;
				case 'E' : radGareExpedition.Checked = true;     break;
				case 'S' : radGareDestination.Checked = true;     break;
				case 'F' : radFournisseur.Checked = true;     break;
				case 'D' : radConsumptionDate.Checked = true;     break;
				case 'T' : 
				default  : radUCUCM.Checked = true;       break;
			} 
			dessinerLegende();
		}
	}
}
