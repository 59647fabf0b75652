namespace MyPhotoIndex
{
    partial class EditImageCategoriesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView categoriesListView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( EditImageCategoriesForm ) );
            this.categoriesListView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // categoriesListView
            // 
            this.categoriesListView.AccessibleDescription = null;
            this.categoriesListView.AccessibleName = null;
            resources.ApplyResources( this.categoriesListView, "categoriesListView" );
            this.categoriesListView.BackgroundImage = null;
            this.categoriesListView.Font = null;
            this.categoriesListView.LabelEdit = true;
            this.categoriesListView.MultiSelect = false;
            this.categoriesListView.Name = "categoriesListView";
            this.categoriesListView.UseCompatibleStateImageBehavior = false;
            this.categoriesListView.View = System.Windows.Forms.View.List;
            // 
            // EditImageCategoriesForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButtonVisable = false;
            this.Controls.Add( this.categoriesListView );
            this.Font = null;
            this.Icon = null;
            this.Name = "EditImageCategoriesForm";
            this.Controls.SetChildIndex( this.categoriesListView, 0 );
            this.ResumeLayout( false );

        }

        #endregion
    }
}
