using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoTo
{
    partial class VueModeAffichage
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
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
            this.radUCUCM = new System.Windows.Forms.RadioButton();
            this.radDensite = new System.Windows.Forms.RadioButton();
            this.dataGridLegende = new System.Windows.Forms.DataGridView();
            this.radGareExpedition = new System.Windows.Forms.RadioButton();
            this.radGareDestination = new System.Windows.Forms.RadioButton();
            this.radFournisseur = new System.Windows.Forms.RadioButton();
            this.radConsumptionDate = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLegende)).BeginInit();
            this.SuspendLayout();
            // 
            // radUCUCM
            // 
            this.radUCUCM.AutoSize = true;
            this.radUCUCM.Location = new System.Drawing.Point(12, 12);
            this.radUCUCM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radUCUCM.Name = "radUCUCM";
            this.radUCUCM.Size = new System.Drawing.Size(130, 21);
            this.radUCUCM.TabIndex = 0;
            this.radUCUCM.TabStop = true;
            this.radUCUCM.Text = "Packaging type ";
            this.radUCUCM.UseVisualStyleBackColor = true;
            this.radUCUCM.CheckedChanged += new System.EventHandler(this.radUCUCM_CheckedChanged);
            // 
            // radDensite
            // 
            this.radDensite.AutoSize = true;
            this.radDensite.Location = new System.Drawing.Point(12, 170);
            this.radDensite.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radDensite.Name = "radDensite";
            this.radDensite.Size = new System.Drawing.Size(76, 21);
            this.radDensite.TabIndex = 8;
            this.radDensite.TabStop = true;
            this.radDensite.Text = "Density";
            this.radDensite.UseVisualStyleBackColor = true;
            this.radDensite.CheckedChanged += new System.EventHandler(this.radDensite_CheckedChanged);
            // 
            // dataGridLegende
            // 
            this.dataGridLegende.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridLegende.Location = new System.Drawing.Point(12, 220);
            this.dataGridLegende.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridLegende.Name = "dataGridLegende";
            this.dataGridLegende.RowTemplate.Height = 24;
            this.dataGridLegende.Size = new System.Drawing.Size(153, 332);
            this.dataGridLegende.TabIndex = 9;
            // 
            // radGareExpedition
            // 
            this.radGareExpedition.AutoSize = true;
            this.radGareExpedition.Location = new System.Drawing.Point(12, 46);
            this.radGareExpedition.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radGareExpedition.Name = "radGareExpedition";
            this.radGareExpedition.Size = new System.Drawing.Size(187, 21);
            this.radGareExpedition.TabIndex = 10;
            this.radGareExpedition.TabStop = true;
            this.radGareExpedition.Text = "Expedition physical dock ";
            this.radGareExpedition.UseVisualStyleBackColor = true;
            this.radGareExpedition.CheckedChanged += new System.EventHandler(this.radioGareExpedition_CheckedChanged);
            // 
            // radGareDestination
            // 
            this.radGareDestination.AutoSize = true;
            this.radGareDestination.Location = new System.Drawing.Point(12, 82);
            this.radGareDestination.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radGareDestination.Name = "radGareDestination";
            this.radGareDestination.Size = new System.Drawing.Size(193, 21);
            this.radGareDestination.TabIndex = 11;
            this.radGareDestination.TabStop = true;
            this.radGareDestination.Text = "Destination physical dock ";
            this.radGareDestination.UseVisualStyleBackColor = true;
            this.radGareDestination.CheckedChanged += new System.EventHandler(this.radioGareDestination_CheckedChanged);
            // 
            // radFournisseur
            // 
            this.radFournisseur.AutoSize = true;
            this.radFournisseur.Location = new System.Drawing.Point(12, 111);
            this.radFournisseur.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radFournisseur.Name = "radFournisseur";
            this.radFournisseur.Size = new System.Drawing.Size(120, 21);
            this.radFournisseur.TabIndex = 12;
            this.radFournisseur.TabStop = true;
            this.radFournisseur.Text = "Supplier code ";
            this.radFournisseur.UseVisualStyleBackColor = true;
            this.radFournisseur.CheckedChanged += new System.EventHandler(this.radioFournisseur_CheckedChanged);
            // 
            // radConsumptionDate
            // 
            this.radConsumptionDate.AutoSize = true;
            this.radConsumptionDate.Location = new System.Drawing.Point(12, 139);
            this.radConsumptionDate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radConsumptionDate.Name = "radConsumptionDate";
            this.radConsumptionDate.Size = new System.Drawing.Size(143, 21);
            this.radConsumptionDate.TabIndex = 13;
            this.radConsumptionDate.TabStop = true;
            this.radConsumptionDate.Text = "Consumption date";
            this.radConsumptionDate.UseVisualStyleBackColor = true;
            this.radConsumptionDate.CheckedChanged += new System.EventHandler(this.radConsumptionDate_CheckedChanged);
            // 
            // VueModeAffichage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 558);
            this.Controls.Add(this.radConsumptionDate);
            this.Controls.Add(this.radFournisseur);
            this.Controls.Add(this.radGareDestination);
            this.Controls.Add(this.radGareExpedition);
            this.Controls.Add(this.dataGridLegende);
            this.Controls.Add(this.radDensite);
            this.Controls.Add(this.radUCUCM);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "VueModeAffichage";
            this.Text = "Mode Affichage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VueModeAffichage_FormClosing);
            this.SizeChanged += new System.EventHandler(this.VueModeAffichage_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLegende)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadioButton radUCUCM;
        private RadioButton radDensite;
        private DataGridView dataGridLegende;
        private RadioButton radGareExpedition;
        private RadioButton radGareDestination;
        private RadioButton radFournisseur;
        private RadioButton radConsumptionDate;
    }
}
