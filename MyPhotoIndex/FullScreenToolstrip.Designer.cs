using System.ComponentModel;
using MyPhotoIndex.Controls;

namespace MyPhotoIndex
{
    partial class FullScreenToolstrip
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.toolStrip1 = new MyPhotoIndex.Controls.MyPhtoIndexToolStrip();
            this.effectComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.intervalComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.slideShowButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.zoomLabel = new System.Windows.Forms.ToolStripLabel();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.fitScreenButton = new System.Windows.Forms.ToolStripButton();
            this.actualSizeButton = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.effectComboBox,
            this.intervalComboBox,
            this.slideShowButton,
            this.toolStripSeparator1,
            this.zoomOutButton,
            this.zoomLabel,
            this.zoomInButton,
            this.fitScreenButton,
            this.actualSizeButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // effectComboBox
            // 
            this.effectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectComboBox.Name = "effectComboBox";
            this.effectComboBox.Size = new System.Drawing.Size(150, 25);
            this.effectComboBox.ToolTipText = "Slide show effect";
            // 
            // intervalComboBox
            // 
            this.intervalComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.intervalComboBox.Items.AddRange(new object[] {
            2,
            3,
            5,
            10,
            20,
            30});
            this.intervalComboBox.Name = "intervalComboBox";
            this.intervalComboBox.Size = new System.Drawing.Size(45, 25);
            this.intervalComboBox.ToolTipText = "Seconds per picture";
            // 
            // slideShowButton
            // 
            this.slideShowButton.CheckOnClick = true;
            this.slideShowButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.slideShowButton.Name = "slideShowButton";
            this.slideShowButton.Text = "Slide show";
            this.slideShowButton.CheckedChanged += new System.EventHandler(this.slideShowButton_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Text = "-";
            this.zoomOutButton.ToolTipText = "Zoom out";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // zoomLabel
            // 
            this.zoomLabel.AutoSize = false;
            this.zoomLabel.Name = "zoomLabel";
            this.zoomLabel.Size = new System.Drawing.Size(50, 22);
            this.zoomLabel.Text = "100%";
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Text = "+";
            this.zoomInButton.ToolTipText = "Zoom in";
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // fitScreenButton
            // 
            this.fitScreenButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fitScreenButton.Name = "fitScreenButton";
            this.fitScreenButton.Text = "Fit";
            this.fitScreenButton.ToolTipText = "Fit to screen";
            this.fitScreenButton.Click += new System.EventHandler(this.fitScreenButton_Click);
            // 
            // actualSizeButton
            // 
            this.actualSizeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.actualSizeButton.Name = "actualSizeButton";
            this.actualSizeButton.Text = "1:1";
            this.actualSizeButton.ToolTipText = "Actual size";
            this.actualSizeButton.Click += new System.EventHandler(this.actualSizeButton_Click);
            // 
            // FullScreenToolstrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FullScreenToolstrip";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MyPhtoIndexToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox effectComboBox;
        private System.Windows.Forms.ToolStripComboBox intervalComboBox;
        private System.Windows.Forms.ToolStripButton slideShowButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripLabel zoomLabel;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton fitScreenButton;
        private System.Windows.Forms.ToolStripButton actualSizeButton;
    }
}
