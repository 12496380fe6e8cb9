/*
 * A window that lists a truck's contents in a read-only grid. The constructor asks LOADServices
 * for a text buffer and its row and column counts, sizes the grid to those counts, fills it
 * through ClassUtils.SetClipGridAvecRupture with an aquamarine break style, and fits the grid to
 * the window. initOK is set last, so the Resize handler does nothing until construction has
 * finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoTo
{
    public class VueContenuCamion : System.Windows.Forms.Form
    {
        #region  Variables
        private string camion = "";
        /// <summary>
        /// Height cap for the grid: it starts at the designer height and is later recomputed as the
        /// form height minus the grid top minus 50.
        /// </summary>
        private int heigthMaxGridInfoBloc;  
        private int initOK;
        /// <summary>
        /// Both counts start at 1, but GetClipContenuCamion overwrites them through its out
        /// parameters.
        /// </summary>
        private int m_nb_row_info_bloc = 1;
        private int m_nb_col_info_bloc = 1;

        #endregion

        #region  Métodos 
        public VueContenuCamion(string sCamion)
        {
            InitializeComponent();
            this.Text = "Bin content (" + sCamion + ")";

            string clip = "";
  
            // Captured before filling, so the first fit is capped at the designer height.
            heigthMaxGridInfoBloc = dataGridBinStacks.Height;

            camion = sCamion;

            int result = LOADServices.GetClipContenuCamion(camion, out m_nb_row_info_bloc, out m_nb_col_info_bloc, out clip);
            // On failure a message is shown and construction continues with whatever counts and
            // buffer the call returned.
            if (result != AppConst.OK)
            {
                MessageBox.Show("Probleme GetClipRectBloc");
            }

            // Must run after GetClipContenuCamion because it uses the returned counts; the grid
            // gets its cells before it is filled.
            initGridInfoBloc();

            // Only the background differs from the normal cells; the text colour stays the grid's
            // own.
            DataGridViewCellStyle cellStyleRupture = new DataGridViewCellStyle();
            cellStyleRupture.ForeColor = dataGridBinStacks.ForeColor;
            cellStyleRupture.BackColor = Color.Aquamarine;

            ClassUtils.SetClipGridAvecRupture(ref dataGridBinStacks, ref clip, cellStyleRupture);
            dataGridBinStacks.AutoResizeColumns();
            dataGridBinStacks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            // Leaves a 20-pixel margin on the right; for example, a form 717 wide with the grid at
            // 11 gives 686.
            int wd = this.Width - dataGridBinStacks.Left - 20;
            ClassUtils.FitSizeGridToContent(ref dataGridBinStacks, wd, heigthMaxGridInfoBloc);

            dataGridBinStacks.Refresh();
            initOK = AppConst.OK;
        }
        private void initGridInfoBloc()
        {
            dataGridBinStacks.ColumnCount = m_nb_col_info_bloc;
            dataGridBinStacks.RowCount = m_nb_row_info_bloc;
            dataGridBinStacks.ColumnHeadersVisible = false;
            dataGridBinStacks.RowHeadersVisible = false;

            dataGridBinStacks.AutoResizeColumns();
            dataGridBinStacks.ReadOnly = true;
        }

        private void VueContenuCamion_Resize(object sender, EventArgs e)
        {
            // Resize events raised while the form is being built leave the grid alone.
            if (initOK != AppConst.OK)
                return;
            // Keeps 50 pixels below the grid; for example, a form 567 high with the grid top at 11
            // caps the grid at 506.
            heigthMaxGridInfoBloc = this.Height - dataGridBinStacks.Top - 50;
            int wd = this.Width - dataGridBinStacks.Left - 20;
            ClassUtils.FitSizeGridToContent(ref dataGridBinStacks, wd, heigthMaxGridInfoBloc);

            wd = this.Width - dataGridBinStacks.Left - 20;
            ClassUtils.FitSizeGridToContent(ref dataGridBinStacks, wd, heigthMaxGridInfoBloc);

            dataGridBinStacks.Refresh();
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
            this.dataGridBinStacks = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBinStacks)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridBinStacks
            // 
            this.dataGridBinStacks.AllowUserToAddRows = false;
            this.dataGridBinStacks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBinStacks.Location = new System.Drawing.Point(11, 11);
            this.dataGridBinStacks.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridBinStacks.Name = "dataGridBinStacks";
            this.dataGridBinStacks.RowTemplate.Height = 24;
            this.dataGridBinStacks.Size = new System.Drawing.Size(568, 463);
            this.dataGridBinStacks.TabIndex = 6;
            // 
            // VueContenuCamion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 528);
            this.Controls.Add(this.dataGridBinStacks);
            this.Name = "VueContenuCamion";
            this.Text = "VueContenuCamion";
            this.Resize += new System.EventHandler(this.VueContenuCamion_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridBinStacks)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region Attributs

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridBinStacks;
        #endregion
    }
}
