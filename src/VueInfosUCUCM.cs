/*
 * A window that shows the details of one block of a truck in a read-only grid; the block is chosen
 * by truck name, view id and 2D mode. The constructor fetches a buffer and its dimensions from
 * LOADServices.GetClipRectDL, sizes and fills the grid, freezes the first row, fits the grid to
 * the window, and hides the grid when the answer holds at most one cell. initOK is set last so the
 * Resize handler only refits the grid once construction is done.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvnoTo
{
    public class VueInfosUCUCM : System.Windows.Forms.Form
    {
        #region  Variables
        private int idVue = -1;
        private string camion = "";

        private int m_nb_row_DL = 1;
        private int m_nb_col_DL = 1;

        #endregion

       #region  Métodos 
        public VueInfosUCUCM(string sCamion, int IdVue, char mode2D)
        {
            InitializeComponent();
            this.Text = Globals.getLibelle("ID_LIB_INFOS_BLOC");

            idVue = IdVue;
            camion = sCamion;
            string clip = "";

            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();

            int result = LOADServices.GetClipRectDL(camion, IdVue, mode2D, out m_nb_row_DL, out m_nb_col_DL, out clip);
            // On failure a message is shown and construction continues with whatever the call
            // returned.
            if (result != AppConst.OK)
            {
                MessageBox.Show("Probleme GetClipRectDL");
            }

            // The grid gets its row and column counts before SetClipGrid fills it, so every target
            // cell exists.
            initGridInfoDL();
            ClassUtils.SetClipGrid(ref dataGridInfoDL, ref clip);
            // Column headers are hidden, so the first row is frozen to stay visible while
            // scrolling; a failed or empty answer leaves no row to freeze.
            if (dataGridInfoDL.RowCount > 0)
                dataGridInfoDL.Rows[0].Frozen = true;
            dataGridInfoDL.AutoResizeColumns();
            dataGridInfoDL.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // The cap is the form height minus the grid top minus 50; for example, a form 646 high
            // with the grid at 49 allows 547.
            heigthMaxGridInfoDL = this.Height - dataGridInfoDL.Top - 50;
            int wd = this.Width - dataGridInfoDL.Left - 20;
            ClassUtils.FitSizeGridToContent(ref dataGridInfoDL, wd, heigthMaxGridInfoDL);
            dataGridInfoDL.Refresh();

            // With a 1x1 or empty answer the grid is hidden; its dimensions come from the out
            // parameters, not from their starting value of 1.
            if( (this.m_nb_row_DL * this.m_nb_col_DL) <= 1)
                dataGridInfoDL.Visible = false;


            initOK = AppConst.OK;
       }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridInfoDL = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInfoDL)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridInfoDL
            // 
            this.dataGridInfoDL.AllowUserToAddRows = false;
            this.dataGridInfoDL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridInfoDL.Location = new System.Drawing.Point(12, 49);
            this.dataGridInfoDL.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridInfoDL.Name = "dataGridInfoDL";
            this.dataGridInfoDL.RowTemplate.Height = 24;
            this.dataGridInfoDL.Size = new System.Drawing.Size(1064, 272);
            this.dataGridInfoDL.TabIndex = 2;
            // 
            // VueInfosUCUCM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1087, 607);
            this.Controls.Add(this.dataGridInfoDL);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "VueInfosUCUCM";
            this.Text = "Infos Bloc";
            this.Resize += new System.EventHandler(this.VueInfosUCUCM_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInfoDL)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region

        private void initGridInfoDL()
        {
            dataGridInfoDL.ColumnCount = m_nb_col_DL;
            dataGridInfoDL.RowCount = m_nb_row_DL;
            dataGridInfoDL.ColumnHeadersVisible = false;
            dataGridInfoDL.RowHeadersVisible = false;

            dataGridInfoDL.AutoResizeColumns();
            dataGridInfoDL.ReadOnly = true;
        }
        #endregion
        #region Evenements
        /// <summary>
        /// The height cap is recomputed from the current form height on each resize, so the grid
        /// can both grow and shrink with the window.
        /// </summary>
        private void VueInfosUCUCM_Resize(object sender, EventArgs e)
        {
             if (initOK != AppConst.OK)
                return;

            heigthMaxGridInfoDL = this.Height - dataGridInfoDL.Top - 50;
            int wd = this.Width - dataGridInfoDL.Left - 20;
            ClassUtils.FitSizeGridToContent(ref dataGridInfoDL, wd, heigthMaxGridInfoDL);
        }

        #endregion

        #region Attributs

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridInfoDL;


        /// <summary>
        /// Stays 0 until the constructor finishes.
        /// </summary>
        private int initOK;
        private int heigthMaxGridInfoDL;
        #endregion
    }
}
