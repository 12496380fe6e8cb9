/*
 * Login dialog that hands a user name and password back to its caller. Clicking OK copies both
 * text boxes into the public user and password fields, which the caller reads after the dialog
 * closes with DialogResult.OK; Cancel has no handler, so the fields keep their previous values.
 * The relance checkbox is created hidden, so the Globals update and the
 * LOADServices.DeconnecterUser call run only if code sets it checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EvnoTo
{
	public class ConnectUser : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textUser;
		private System.Windows.Forms.TextBox textPassWord;

		private System.Windows.Forms.Button butOK;
		public String user ;
		public String password;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.CheckBox checkRelanceConnexion;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		
		public ConnectUser()
		{
			InitializeComponent( );
		}
		
		private void butOK_Click(object sender, System.EventArgs e)
		{
			user = textUser.Text;
			password = textPassWord.Text;
			if ( checkRelanceConnexion.Checked )
			{
				Globals.user = user;
				Globals.password = password;
				// on force la relance de la connexion
				int ok = LOADServices.DeconnecterUser();
				if ( ok != 1 )
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show("Probleme DeconnecterUser");
				}
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.textUser = new System.Windows.Forms.TextBox();
			this.textPassWord = new System.Windows.Forms.TextBox();
			this.butOK = new System.Windows.Forms.Button();
			this.butCancel = new System.Windows.Forms.Button();
			this.checkRelanceConnexion = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// textUser
			// 
			this.textUser.Location = new System.Drawing.Point(80, 29);
			this.textUser.Margin = new System.Windows.Forms.Padding(2);
			this.textUser.Name = "textUser";
			this.textUser.Size = new System.Drawing.Size(137, 20);
			this.textUser.TabIndex = 0;
			// 
			// textPassWord
			// 
			this.textPassWord.Location = new System.Drawing.Point(82, 97);
			this.textPassWord.Margin = new System.Windows.Forms.Padding(2);
			this.textPassWord.Name = "textPassWord";
			this.textPassWord.Size = new System.Drawing.Size(134, 20);
			this.textPassWord.TabIndex = 1;
			this.textPassWord.UseSystemPasswordChar = true;
			// 
			// butOK
			// 
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.butOK.Location = new System.Drawing.Point(244, 25);
			this.butOK.Margin = new System.Windows.Forms.Padding(2);
			this.butOK.Name = "butOK";
			this.butOK.Size = new System.Drawing.Size(75, 29);
			this.butOK.TabIndex = 2;
			this.butOK.Text = "OK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// butCancel
			// 
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.butCancel.Location = new System.Drawing.Point(248, 90);
			this.butCancel.Margin = new System.Windows.Forms.Padding(2);
			this.butCancel.Name = "butCancel";
			this.butCancel.Size = new System.Drawing.Size(71, 31);
			this.butCancel.TabIndex = 3;
			this.butCancel.Text = "Annuler";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// checkRelanceConnexion
			// 
			this.checkRelanceConnexion.AutoSize = true;
			this.checkRelanceConnexion.Location = new System.Drawing.Point(220, 151);
			this.checkRelanceConnexion.Margin = new System.Windows.Forms.Padding(2);
			this.checkRelanceConnexion.Name = "checkRelanceConnexion";
			this.checkRelanceConnexion.Size = new System.Drawing.Size(113, 17);
			this.checkRelanceConnexion.TabIndex = 4;
			this.checkRelanceConnexion.Text = "relance connexion";
			this.checkRelanceConnexion.UseVisualStyleBackColor = true;
			this.checkRelanceConnexion.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 28);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "login";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 101);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "password";
			// 
			// ConnectUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(343, 211);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkRelanceConnexion);
			this.Controls.Add(this.butCancel);
			this.Controls.Add(this.butOK);
			this.Controls.Add(this.textPassWord);
			this.Controls.Add(this.textUser);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "ConnectUser";
			this.Text = "ConnectUser";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
