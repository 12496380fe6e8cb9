/*
 * A dialog that shows one fixed help image and an OK button whose DialogResult is OK. The button
 * text and the window title come from Globals.getLibelle after the designer setup, so they replace
 * the designer's literal texts. The constructor enlarges the picture box to fit its image and
 * draws the image onto the form once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoTo
{
    public class VueAideDetail : System.Windows.Forms.Form
    {
        #region  Variables

        #endregion
        #region Accesseurs


        #endregion

        #region  Métodos 
        public VueAideDetail()
        {
            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();
            butOK.Text = Globals.getLibelle("ID_LIB_OK");

            this.Text = Globals.getLibelle("ID_LIB_AIDE_VUE3D");

            // The box only grows, never shrinks, so the whole image fits. The image is then drawn
            // at the box position through a Graphics object that is disposed right after use.
            Graphics g = this.CreateGraphics();
            if (pictureAide.Height < pictureAide.Image.Height)
                pictureAide.Height = pictureAide.Image.Height;
            if (pictureAide.Width < pictureAide.Image.Width)
                pictureAide.Width = pictureAide.Image.Width;
            g.DrawImage(pictureAide.Image, new Rectangle(pictureAide.Left, pictureAide.Top, pictureAide.Image.Width, pictureAide.Image.Height));
            g.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTA: el Diseñador de Windows Forms necesita el siguiente procedimiento
        // Puede modificarse utilizando el Diseñador de Windows Forms. 
        // No lo modifique con el editor de código.
        //

        #endregion
        #region Codigo generado por el Diseñador de Windows Forms
        private void InitializeComponent()
        {
            this.butOK = new System.Windows.Forms.Button();
            this.pictureAide = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureAide)).BeginInit();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(613, 15);
            this.butOK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(61, 29);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // pictureAide
            // 
            this.pictureAide.Image = global::EvnoTo.Properties.Resources.Aide3Vues;
            this.pictureAide.Location = new System.Drawing.Point(9, 10);
            this.pictureAide.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.pictureAide.Name = "pictureAide";
            this.pictureAide.Size = new System.Drawing.Size(481, 291);
            this.pictureAide.TabIndex = 1;
            this.pictureAide.TabStop = false;
            // 
            // VueAideDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 418);
            this.Controls.Add(this.pictureAide);
            this.Controls.Add(this.butOK);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "VueAideDetail";
            this.Text = "Aide a la lecture des 3 vues";
            ((System.ComponentModel.ISupportInitialize)(this.pictureAide)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion        

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button butOK;
        private PictureBox pictureAide;
    }
}
