namespace MyPhotoIndex.Controls
{
    partial class WizardHost
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardHost));
            this.panel2 = new System.Windows.Forms.Panel();
            this.NextButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.WizardPicture = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WizardPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.NextButton);
            this.panel2.Controls.Add(this.BackButton);
            this.panel2.Controls.Add(this.CloseButton);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            this.panel2.Tag = "-1";
            // 
            // NextButton
            // 
            this.NextButton.AccessibleDescription = null;
            this.NextButton.AccessibleName = null;
            resources.ApplyResources(this.NextButton, "NextButton");
            this.NextButton.BackColor = System.Drawing.SystemColors.Control;
            this.NextButton.BackgroundImage = null;
            this.NextButton.Font = null;
            this.NextButton.Name = "NextButton";
            this.NextButton.Tag = "-1";
            this.NextButton.UseVisualStyleBackColor = false;
            this.NextButton.Click += new System.EventHandler(this.NextButtonClick);
            // 
            // BackButton
            // 
            this.BackButton.AccessibleDescription = null;
            this.BackButton.AccessibleName = null;
            resources.ApplyResources(this.BackButton, "BackButton");
            this.BackButton.BackColor = System.Drawing.SystemColors.Control;
            this.BackButton.BackgroundImage = null;
            this.BackButton.Font = null;
            this.BackButton.Name = "BackButton";
            this.BackButton.Tag = "-1";
            this.BackButton.UseVisualStyleBackColor = false;
            this.BackButton.Click += new System.EventHandler(this.BackButtonClick);
            // 
            // CloseButton
            // 
            this.CloseButton.AccessibleDescription = null;
            this.CloseButton.AccessibleName = null;
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.BackColor = System.Drawing.SystemColors.Control;
            this.CloseButton.BackgroundImage = null;
            this.CloseButton.Font = null;
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Tag = "-1";
            this.CloseButton.UseVisualStyleBackColor = false;
            this.CloseButton.Click += new System.EventHandler(this.CancelButtonClick);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(249, 248, 245);
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.WizardPicture);
            this.panel1.Font = null;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Name = "panel1";
            this.panel1.Tag = "-1";
            // 
            // WizardPicture
            // 
            this.WizardPicture.AccessibleDescription = null;
            this.WizardPicture.AccessibleName = null;
            resources.ApplyResources(this.WizardPicture, "WizardPicture");
            this.WizardPicture.BackColor = System.Drawing.Color.FromArgb(249, 248, 245);
            this.WizardPicture.BackgroundImage = null;
            this.WizardPicture.Font = null;
            this.WizardPicture.ImageLocation = null;
            this.WizardPicture.Name = "WizardPicture";
            this.WizardPicture.TabStop = false;
            this.WizardPicture.Tag = "-1";
            // 
            // WizardHost
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardHost";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WizardPicture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Button CloseButton;
        protected System.Windows.Forms.Button BackButton;
        protected System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.PictureBox WizardPicture;
    }
}
