using System.ComponentModel;
using MyPhotoIndex.Controls;

namespace MyPhotoIndex
{
    partial class FullScreenForm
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
            this.components = new System.ComponentModel.Container();
            MyPhotoIndex.Controls.CategoryRenderer categoryRenderer1 = new MyPhotoIndex.Controls.CategoryRenderer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullScreenForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.myPhotoIndexThumbnailViewer1 = new MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myPhotoIndexThumbnailViewer1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // myPhotoIndexThumbnailViewer1
            // 
            this.myPhotoIndexThumbnailViewer1.AllowDrag = false;
            this.myPhotoIndexThumbnailViewer1.BackgroundColor = System.Drawing.Color.FromArgb(227, 239, 255);
            this.myPhotoIndexThumbnailViewer1.Buffered = true;
            this.myPhotoIndexThumbnailViewer1.CategoryRenderer = categoryRenderer1;
            resources.ApplyResources(this.myPhotoIndexThumbnailViewer1, "myPhotoIndexThumbnailViewer1");
            this.myPhotoIndexThumbnailViewer1.ExtendNumberOfRows = false;
            this.myPhotoIndexThumbnailViewer1.ImageBottomMargin = 10;
            this.myPhotoIndexThumbnailViewer1.ImageBoxHeight = 32F;
            this.myPhotoIndexThumbnailViewer1.ImageBoxWidth = 32F;
            this.myPhotoIndexThumbnailViewer1.ImageColumns = 1;
            this.myPhotoIndexThumbnailViewer1.ImageMissingImage = MyPhotoIndex.Properties.Resources.ImageMissing;
            this.myPhotoIndexThumbnailViewer1.ImageTopMargin = 10;
            this.myPhotoIndexThumbnailViewer1.MaximumImageColumns = 10;
            this.myPhotoIndexThumbnailViewer1.Name = "myPhotoIndexThumbnailViewer1";
            this.myPhotoIndexThumbnailViewer1.OverideImageSize = false;
            this.myPhotoIndexThumbnailViewer1.ScrollbarVisible = true;
            this.myPhotoIndexThumbnailViewer1.ShowDetails = true;
            this.myPhotoIndexThumbnailViewer1.ShowInfoIcons = false;
            this.myPhotoIndexThumbnailViewer1.SingleSelection = true;
            this.myPhotoIndexThumbnailViewer1.UseCheckBoxes = true;
            this.myPhotoIndexThumbnailViewer1.UseSelection = true;
            this.myPhotoIndexThumbnailViewer1.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.myPhotoIndexThumbnailViewer1.SelectionChangedEvent += new System.EventHandler<MyPhotoIndex.Interfaces.SelectedImageInfo>(this.myPhotoIndexThumbnailViewer1_SelectionChangedEvent);
            this.myPhotoIndexThumbnailViewer1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FullScreenForm_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToSToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // addToSToolStripMenuItem
            // 
            this.addToSToolStripMenuItem.Name = "addToSToolStripMenuItem";
            resources.ApplyResources(this.addToSToolStripMenuItem, "addToSToolStripMenuItem");
            // 
            // FullScreenForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FullScreenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FullScreenForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FullScreenForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FullScreenForm_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private MyPhotoIndexThumbnailViewer myPhotoIndexThumbnailViewer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem addToSToolStripMenuItem;
    }
}
