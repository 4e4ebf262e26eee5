/*
 * Shows a modal login form with the data source name and stored username taken from a settings
 * dictionary that the caller supplies and keeps. When OK is pressed with both boxes filled, it
 * writes the entered username and password back into that same dictionary under "UID" and "PWD".
 * The caller reads isValid after the form closes to learn whether the credentials were stored.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Renbevia.DotNetDSI;
using System.Collections.Generic;
using System.Xml.Schema;

namespace Synolor.Universe
{
    public class PopupDialog : Form
    {
        private Dictionary<string, object> connectionSettings;
        /// <summary>
        /// Set to true only by an OK click with both boxes filled. Cancel, closing the window, or
        /// OK with an empty box leaves it false.
        /// </summary>
        private bool valid = false;

        /// <summary>
        /// Both "USERNAME" and "DSN" must be present with non-null values, because ToString is
        /// called on whatever TryGetValue returns.
        /// </summary>
        public PopupDialog(Dictionary<string, object> connectionSettings)
        {
            this.connectionSettings = connectionSettings;
            InitializeComponent();

            object dsn;
            object username;

            connectionSettings.TryGetValue("USERNAME", out username);
            connectionSettings.TryGetValue("DSN", out dsn);

            UsernameTextBox.Text = username.ToString();
            lblDSN.Text = dsn.ToString();
        }

        private void QSOkButton_Click(object sender, EventArgs e)
        {
            // The OK button's DialogResult is OK, so ShowDialog reports OK even when this check
            // fails. Only isValid tells the caller whether anything was written.
            if(UsernameTextBox.Text.Length > 0 && PasswordTextBox.Text.Length > 0)
            {
                // The dictionary is updated in place, so the caller sees the new "UID" and "PWD"
                // entries without any return value. This branch overwrites an existing entry, and
                // the Add branch creates a missing one.
                if(connectionSettings.ContainsKey("UID"))
                {
                    connectionSettings["UID"] = UsernameTextBox.Text;
                }
                else
                {
                    connectionSettings.Add("UID", UsernameTextBox.Text);
                }

                if (connectionSettings.ContainsKey("PWD"))
                {
                    connectionSettings["PWD"] = PasswordTextBox.Text;
                }
                else
                {
                    connectionSettings.Add("PWD", PasswordTextBox.Text);
                }


                valid = true;
            }
            Close();
        }
        private void QSCancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Meaningful only after the form has closed.
        /// </summary>
        public bool isValid()
        {
            return valid;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MaskedTextBox PasswordTextBox;
        private System.Windows.Forms.Button QSOkButton;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox UsernameTextBox;
        private System.Windows.Forms.Button QSCancelButton;
        private System.Windows.Forms.Label UsernameLabel;
        private System.Windows.Forms.Label DSNLabel;
        private Label lblDSN;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupDialog));
            this.PasswordTextBox = new System.Windows.Forms.MaskedTextBox();
            this.QSOkButton = new System.Windows.Forms.Button();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UsernameTextBox = new System.Windows.Forms.TextBox();
            this.QSCancelButton = new System.Windows.Forms.Button();
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.DSNLabel = new System.Windows.Forms.Label();
            this.lblDSN = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PasswordTextBox
            // 
            this.PasswordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PasswordTextBox.Location = new System.Drawing.Point(144, 81);
            this.PasswordTextBox.Name = "PasswordTextBox";
            this.PasswordTextBox.PasswordChar = '*';
            this.PasswordTextBox.Size = new System.Drawing.Size(278, 20);
            this.PasswordTextBox.TabIndex = 2;
            this.PasswordTextBox.UseSystemPasswordChar = true;
            // 
            // QSOkButton
            // 
            this.QSOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.QSOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.QSOkButton.Location = new System.Drawing.Point(266, 116);
            this.QSOkButton.Name = "QSOkButton";
            this.QSOkButton.Size = new System.Drawing.Size(75, 23);
            this.QSOkButton.TabIndex = 3;
            this.QSOkButton.Text = "OK";
            this.QSOkButton.UseVisualStyleBackColor = true;
            this.QSOkButton.Click += new System.EventHandler(this.QSOkButton_Click);
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AutoSize = true;
            this.PasswordLabel.Location = new System.Drawing.Point(12, 84);
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Size = new System.Drawing.Size(98, 13);
            this.PasswordLabel.TabIndex = 16;
            this.PasswordLabel.Text = "SAP BO Password:";
            // 
            // UsernameTextBox
            // 
            this.UsernameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UsernameTextBox.Location = new System.Drawing.Point(144, 49);
            this.UsernameTextBox.Name = "UsernameTextBox";
            this.UsernameTextBox.Size = new System.Drawing.Size(278, 20);
            this.UsernameTextBox.TabIndex = 1;
            // 
            // QSCancelButton
            // 
            this.QSCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.QSCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QSCancelButton.Location = new System.Drawing.Point(347, 116);
            this.QSCancelButton.Name = "QSCancelButton";
            this.QSCancelButton.Size = new System.Drawing.Size(75, 23);
            this.QSCancelButton.TabIndex = 4;
            this.QSCancelButton.Text = "Cancel";
            this.QSCancelButton.UseVisualStyleBackColor = true;
            this.QSCancelButton.Click += new System.EventHandler(this.QSCancelButton_Click);
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.AutoSize = true;
            this.UsernameLabel.Location = new System.Drawing.Point(12, 52);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.Size = new System.Drawing.Size(100, 13);
            this.UsernameLabel.TabIndex = 12;
            this.UsernameLabel.Text = "SAP BO Username:";
            // 
            // DSNLabel
            // 
            this.DSNLabel.AutoSize = true;
            this.DSNLabel.Location = new System.Drawing.Point(12, 21);
            this.DSNLabel.Name = "DSNLabel";
            this.DSNLabel.Size = new System.Drawing.Size(101, 13);
            this.DSNLabel.TabIndex = 10;
            this.DSNLabel.Text = "Data Source Name:";
            // 
            // lblDSN
            // 
            this.lblDSN.AutoSize = true;
            this.lblDSN.Location = new System.Drawing.Point(141, 21);
            this.lblDSN.Name = "lblDSN";
            this.lblDSN.Size = new System.Drawing.Size(0, 13);
            this.lblDSN.TabIndex = 18;
            // 
            // PopupDialog
            // 
            this.AcceptButton = this.QSOkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 155);
            this.Controls.Add(this.lblDSN);
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.QSOkButton);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UsernameTextBox);
            this.Controls.Add(this.QSCancelButton);
            this.Controls.Add(this.UsernameLabel);
            this.Controls.Add(this.DSNLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 193);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 193);
            this.Name = "PopupDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Synolor Data Universe Login";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
