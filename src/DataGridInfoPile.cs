/*
 * Read-only window showing two grids for one truck (camion) and view id. The constructor asks
 * LOADServices for each grid's row count, column count and clip text, sizes the grid from those
 * counts, pastes the clip through ClassUtils, then freezes the first row and autosizes the
 * columns. The lower grid is also shrunk to fit the form, and the Resize handler repeats that fit
 * once the constructor has finished. A failed service call only shows a message; the grid is still
 * built from the counts that came back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace EvnoTo
{
	/// <summary>
	/// Holder of drawing attributes with default values; the flags are single chars, and
	/// PREMIER_PLAN_OUI is the same '1' that flagPremierPlan starts with.
	/// </summary>
	internal class InfosPourDessin
	{
		public const char PREMIER_PLAN_OUI = '1';
		public char typeDessin = 'C';
		public int idVue = -1;
		public Boolean estPile = false ;
		public int numero = 0;
		public int rangRemplissage = 0;
		public char flagUCM = '0' ;
		public char flagMonoPiece = '1' ;
		public char flagMultiHauteur = '0' ;
		public char matiere = 'C' ;
		public int idTypePackaging = 0 ;
		public char flagMonoLit = '1' ;
		public char select = '0';
		public char flagPremierPlan = '1';
		public int idFournisseur = 0 ;
		public int idGareExpedition = 0;
		public int idGareDestination = 0 ;
		public int idDateDL = 0;
		public int densite = 0;
	}

	public class VueInfosPile : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView dataGridInfoDL;
		private System.Windows.Forms.DataGridView dataGridInfoPile;

		private int idVue = -1;
		/// <summary>
		/// Set to 1 as the constructor's last step; until then VueInfosPile_Resize returns at once,
		/// so no fit runs on a grid that is not yet filled.
		/// </summary>
		private int initOK ;
		private int heigthMaxGridInfoDL;
		
		public VueInfosPile(string sCamion,  int IdVue)
		{
			String clip = "";
			InitializeComponent();
			this.Text = Globals.getLibelle("ID_LIB_INFOS_PILE");;
			idVue = IdVue;
			camion = sCamion;
			// The out arguments replace the default 1 in the m_nb_* fields, whose initializers run
			// before this body; initGridInfoPile must come after this call so it sizes the grid
			// from the returned counts.
			int ok = LOADServices.GetClipInfoPile( camion, IdVue, out m_nb_row_info_pile, out m_nb_col_info_pile, out clip);
			
			if ( ok != 1 )
			{
				MessageBox.Show("Probleme GetClipInfoPile");
			}
			initGridInfoPile();
			ClassUtils.SetClipGrid(ref dataGridInfoPile, ref clip);
			// Keeps the first row visible when scrolling; a failed or empty answer leaves no row
			// to freeze.
			if (dataGridInfoPile.RowCount > 0)
				dataGridInfoPile.Rows[0].Frozen = true;
			dataGridInfoPile.AutoResizeColumns();
			dataGridInfoPile.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			
			ok = LOADServices.GetClipRectDL( camion, IdVue,  '1', out m_nb_row_DL, out m_nb_col_DL, out clip);
			if ( ok != 1 )
			{
				MessageBox.Show("Probleme GetClipRectDL");
			}
			initGridInfoDL();
			DataGridViewCellStyle rupStyle = new DataGridViewCellStyle();
			rupStyle.ForeColor = dataGridInfoPile.ForeColor;
			rupStyle.BackColor = System.Drawing.Color.Aquamarine;
			ClassUtils.SetClipGridAvecRupture(ref dataGridInfoDL, ref clip, rupStyle);
			if (dataGridInfoDL.RowCount > 0)
				dataGridInfoDL.Rows[0].Frozen = true;
			dataGridInfoDL.AutoResizeColumns();
			dataGridInfoDL.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
			
			// la grille doit remonter jusqu'au bas du formulaire

			heigthMaxGridInfoDL = this.Height - dataGridInfoDL.Top - 50; 
			int widthMaxGridInfoDL = this.Width - dataGridInfoDL.Left - 20;
			ClassUtils.FitSizeGridToContent( ref dataGridInfoDL, widthMaxGridInfoDL, heigthMaxGridInfoDL);

			dataGridInfoDL.Refresh();
			initOK = 1;
		}
		
		private int m_nb_row_info_pile = 1;
		private int m_nb_col_info_pile = 1;
		private int m_nb_row_DL = 1;
		private int m_nb_col_DL = 1;
		string camion = "";
		
		
		void VueInfosPile_Resize(object sender, EventArgs e)
		{
			if ( initOK != 1 )
				return;
			heigthMaxGridInfoDL = this.Height - dataGridInfoDL.Top - 50; 
			int widthMaxGridInfoDL = this.Width - dataGridInfoDL.Left - 20;
			ClassUtils.FitSizeGridToContent( ref dataGridInfoDL, widthMaxGridInfoDL, heigthMaxGridInfoDL);
		}

		private void initGridInfoPile()
		{
			dataGridInfoPile.ColumnCount = m_nb_col_info_pile;
			dataGridInfoPile.RowCount = m_nb_row_info_pile;
			dataGridInfoPile.ColumnHeadersVisible = false;
			dataGridInfoPile.RowHeadersVisible = false;
			dataGridInfoPile.AutoResizeColumns();
			dataGridInfoPile.ReadOnly = true;
		}
		
		private void initGridInfoDL()
		{
			dataGridInfoDL.ColumnCount = m_nb_col_DL;
			dataGridInfoDL.RowCount = m_nb_row_DL;
			dataGridInfoDL.ColumnHeadersVisible = false;
			dataGridInfoDL.RowHeadersVisible = false;
			dataGridInfoDL.AutoResizeColumns();
			dataGridInfoDL.ReadOnly = true;
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.dataGridInfoDL = new System.Windows.Forms.DataGridView();
			this.dataGridInfoPile = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dataGridInfoDL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridInfoPile)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridInfoDL
			// 
			this.dataGridInfoDL.AllowUserToAddRows = false;
			this.dataGridInfoDL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridInfoDL.Location = new System.Drawing.Point(12, 313);
			this.dataGridInfoDL.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dataGridInfoDL.Name = "dataGridInfoDL";
			this.dataGridInfoDL.RowTemplate.Height = 24;
			this.dataGridInfoDL.Size = new System.Drawing.Size(757, 272);
			this.dataGridInfoDL.TabIndex = 5;
			// 
			// dataGridInfoPile
			// 
			this.dataGridInfoPile.AllowUserToAddRows = false;
			this.dataGridInfoPile.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridInfoPile.Location = new System.Drawing.Point(12, 32);
			this.dataGridInfoPile.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.dataGridInfoPile.Name = "dataGridInfoPile";
			this.dataGridInfoPile.RowTemplate.Height = 24;
			this.dataGridInfoPile.Size = new System.Drawing.Size(220, 207);
			this.dataGridInfoPile.TabIndex = 4;
			// 
			// VueInfosPile
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(779, 620);
			this.Controls.Add(this.dataGridInfoDL);
			this.Controls.Add(this.dataGridInfoPile);
			this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.Name = "VueInfosPile";
			this.Text = "Infos Pile";
			this.Resize += new System.EventHandler(this.VueInfosPile_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dataGridInfoDL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridInfoPile)).EndInit();
			this.ResumeLayout(false);
		}
				
	}
}
