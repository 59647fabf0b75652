namespace MyPhotoIndex.Controls
{
    partial class TreeView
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myPhotoIndexScrollBar1 = new MyPhotoIndex.Controls.MyPhotoIndexScrollBar();
            this.tv1 = new MyPhotoIndex.Controls.MyPhotoIndexImageTagTreeView();
            this.SuspendLayout();
            // 
            // myPhotoIndexScrollBar1
            // 
            this.myPhotoIndexScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myPhotoIndexScrollBar1.LargeChange = 10;
            this.myPhotoIndexScrollBar1.Location = new System.Drawing.Point(219, 0);
            this.myPhotoIndexScrollBar1.Maximum = 0;
            this.myPhotoIndexScrollBar1.Minimum = 0;
            this.myPhotoIndexScrollBar1.Name = "myPhotoIndexScrollBar1";
            this.myPhotoIndexScrollBar1.Size = new System.Drawing.Size(16, 377);
            this.myPhotoIndexScrollBar1.SmallChange = 1;
            this.myPhotoIndexScrollBar1.TabIndex = 1;
            this.myPhotoIndexScrollBar1.Value = 0;
            // 
            // tv1
            // 
            this.tv1.AllowDrop = true;
            this.tv1.BackColor = System.Drawing.Color.White;
            this.tv1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tv1.DisplayType = MyPhotoIndex.Controls.TreeView.DisplayTypeEnum.Classic;
            this.tv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.tv1.Icons = false;
            this.tv1.Indent = 0;
            this.tv1.ItemHeight = 30;
            this.tv1.Location = new System.Drawing.Point(0, 0);
            this.tv1.Name = "tv1";
            this.tv1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tv1.ShowLines = false;
            this.tv1.ShowPlusMinus = false;
            this.tv1.ShowRootLines = false;
            this.tv1.Size = new System.Drawing.Size(235, 377);
            this.tv1.Sorted = true;
            this.tv1.TabIndex = 0;
            // 
            // TreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myPhotoIndexScrollBar1);
            this.Controls.Add(this.tv1);
            this.Name = "TreeView";
            this.Size = new System.Drawing.Size(235, 377);
            this.ResumeLayout(false);

        }

        #endregion

        private MyPhotoIndexImageTagTreeView tv1;
        private MyPhotoIndex.Controls.MyPhotoIndexScrollBar myPhotoIndexScrollBar1;
    }
}
