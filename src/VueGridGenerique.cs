/*
 * A generic read-only grid window. The caller passes the title, the grid dimensions, the row and
 * column separators and a text buffer, which ClassUtils.SetClipGrid places into the cells. The
 * constructor records the starting sizes of the form and the grid, and the SizeChanged handler
 * uses them to keep the grid's margins to the form edges constant without ever letting the grid
 * shrink below its starting size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoTo
{
    public class VueGridGenerique : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dataGridGeneric;

        public VueGridGenerique( string nomVue, int TypeInfos, int NbRows, int NbCols,
            string sepLigne, string sepCol, ref string clip)
        {
            InitializeComponent();
            
            this.Text = nomVue;
            typeInfos = TypeInfos;
            // Recorded right after InitializeComponent, before any user resize, so each
            // form-minus-grid difference is the fixed margin that SizeChanged preserves.
            this.largeurGridInit = dataGridGeneric.Width;
            this.largeurVueInit = this.Width;

            this.hauteurGridInit = dataGridGeneric.Height;
            this.hauteurVueInit = this.Height;
            
            dataGridGeneric.ColumnCount = NbCols;
            dataGridGeneric.RowCount = NbRows;
            dataGridGeneric.ColumnHeadersVisible = false;
            dataGridGeneric.RowHeadersVisible = false;

            ClassUtils.SetClipGrid(ref dataGridGeneric, sepLigne, sepCol, ref clip);
            dataGridGeneric.ReadOnly = true;
            dataGridGeneric.AutoResizeColumns();
            dataGridGeneric.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridGeneric = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGeneric)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridGeneric
            // 
            this.dataGridGeneric.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridGeneric.Location = new System.Drawing.Point(26, 26);
            this.dataGridGeneric.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.dataGridGeneric.Name = "dataGridGeneric";
            this.dataGridGeneric.RowTemplate.Height = 24;
            this.dataGridGeneric.Size = new System.Drawing.Size(610, 358);
            this.dataGridGeneric.TabIndex = 0;
            // 
            // VueGridGenerique
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(729, 424);
            this.Controls.Add(this.dataGridGeneric);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "VueGridGenerique";
            this.SizeChanged += new System.EventHandler(this.VueGridGenerique_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridGeneric)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private void VueGridGenerique_SizeChanged(object sender, EventArgs e)
        {
            // For example, a form 760 wide with a 610-wide grid keeps a 150 margin: widening to
            // 900 gives a grid of 750, and narrowing to 700 gives 550, which is clamped back to
            // 610.
            int dw = this.Width - (largeurVueInit - largeurGridInit);
            dataGridGeneric.Width = Math.Max(dw, largeurGridInit);
            int dh = this.Height - (hauteurVueInit - hauteurGridInit);
            // The grid never gets shorter than at start, and comes back to that height with the
            // form.
            dataGridGeneric.Height = Math.Max(dh, hauteurGridInit);
        }
        private int typeInfos;
        private int largeurGridInit;
        private int largeurVueInit;

        private int hauteurGridInit;
        private int hauteurVueInit;

    }
}
