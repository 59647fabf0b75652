using System.ComponentModel;
using System.Windows.Forms;
using MyPhotoIndex.Controls;
namespace MyPhotoIndex
{
	partial class Main
	{
    #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
   this.components = new System.ComponentModel.Container();
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
   MyPhotoIndex.Controls.CategoryRenderer categoryRenderer1 = new MyPhotoIndex.Controls.CategoryRenderer();
   MyPhotoIndex.Controls.CategoryRenderer categoryRenderer2 = new MyPhotoIndex.Controls.CategoryRenderer();
   MyPhotoIndex.Controls.CategoryRenderer categoryRenderer3 = new MyPhotoIndex.Controls.CategoryRenderer();
   this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
   this.statusStrip1 = new System.Windows.Forms.StatusStrip();
   this.ImageCountLabel = new System.Windows.Forms.ToolStripStatusLabel();
   this.toolStripProgressBar1 = new MyPhotoIndex.Controls.RichToolStripProgressBar();
   this.alertIconToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
   this.splitContainer1 = new MyPhotoIndex.Controls.MyPhotoIndexSplitContainer();
   this.cView2 = new MyPhotoIndex.Controls.MyPhotoIndexPanel();
   this.splitContainer2 = new MyPhotoIndex.Controls.MyPhotoIndexSplitContainer();
   this.splitContainer3 = new MyPhotoIndex.Controls.MyPhotoIndexSplitContainer();
   this.treeView1 = new MyPhotoIndex.Controls.TreeView();
   this.imageList1 = new System.Windows.Forms.ImageList(this.components);
   this.myPhotoIndexImageTagTreeView1 = new MyPhotoIndex.Controls.TreeView();
   this.myPhotoIndexPanel1 = new MyPhotoIndex.Controls.MyPhotoIndexPanel();
   this.tagsPaletteThumbnailViewer = new MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer();
   this.clearTagsPaletteToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.cView3 = new MyPhotoIndex.Controls.MyPhotoIndexPanel();
   this.SelectedThumbnailViewer = new MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer();
   this.Print = new System.Windows.Forms.ToolStripButton();
   this.Mail = new System.Windows.Forms.ToolStripButton();
   this.ClearSelectedToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.SyncSelectedToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.AddTagCategory = new System.Windows.Forms.ToolStripButton();
   this.UnTaggedItemsToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.datePicktoolStripSplitButton = new System.Windows.Forms.ToolStripDropDownButton();
   this.LastWeek = new System.Windows.Forms.ToolStripMenuItem();
   this.LastMonth = new System.Windows.Forms.ToolStripMenuItem();
   this.ShowAllImages = new System.Windows.Forms.ToolStripButton();
   this.FilterTypeToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
   this.TagsViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.FolderViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.shareToolStripButton = new System.Windows.Forms.ToolStripSplitButton();
   this.MyPhotoIndexTrackBar1 = new MyPhotoIndex.Controls.ZoomTrackBar();
   this.cView1 = new MyPhotoIndex.Controls.MyPhotoIndexPanel();
   this.myPhotoIndexSplitContainer1 = new MyPhotoIndex.Controls.MyPhotoIndexSplitContainer();
   this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
   this.tabsToolStrip = new MyPhotoIndex.Controls.MyPhtoIndexToolStrip();
   this.addTabToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.photoThumbViewer1 = new MyPhotoIndex.Controls.MyPhotoIndexThumbnailViewer();
   this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
   this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
   this.sortOrderToolStripButton = new System.Windows.Forms.ToolStripButton();
   this.SortToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
   this.SortToolStripLabel = new System.Windows.Forms.ToolStripLabel();
   this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
   this.toolStripSearchButton = new System.Windows.Forms.ToolStripButton();
   this.toolStripSearchBox = new MyPhotoIndex.Controls.ToolbarAutoCompleteTextBox();
   this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
   this.menuStrip1 = new System.Windows.Forms.MenuStrip();
   this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
   this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
   this.importExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.ExportImagesAndTagsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.ImportImagesAndTags = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
   this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
   this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
   this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
   this.Edit_Delete_MenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
   this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.stickySelectionModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.customizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.fromDiskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.fromCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.mnuLangEnglish = new System.Windows.Forms.ToolStripMenuItem();
   this.mnuLangHebrew = new System.Windows.Forms.ToolStripMenuItem();
   this.lithuanianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.applicationSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.photoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.photo_Rotate_RightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.photo_Rotate_LeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
   this.Tools_PrivacyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.ClearCachedPasswordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
   this.photo_ShareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
   this.findImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.advancedQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.savedQueriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.GoToHomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.GotoForumsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
   this.checkForUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
   this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
   this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
   this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
   this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
   this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
   this.imageContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.rcMenuCopy = new System.Windows.Forms.ToolStripMenuItem();
   this.DeletetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
   this.rcmenuRotateRight90 = new System.Windows.Forms.ToolStripMenuItem();
   this.rcmenuRotateLeft90 = new System.Windows.Forms.ToolStripMenuItem();
   this.EditImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
   this.PrivacyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.EncryptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.DecryptToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
   this.UnLockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
   this.TagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.rcMenuRemoveTag = new System.Windows.Forms.ToolStripMenuItem();
   this.addTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
   this.ImageVersionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.ImageVersionsShowAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.imageVersionsSetAsPrimaryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
   this.createVersionSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.breakVersionSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
   this.rcMenuPrint = new System.Windows.Forms.ToolStripMenuItem();
   this.shareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.SetAsWpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.OpenContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.moveToFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
   this.ChangeImageDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.DatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.ChangeCommentStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.UpdateThumbnailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.updateSourceLabelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
   this.printDialog1 = new System.Windows.Forms.PrintDialog();
   this.tagContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.removeTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.TagTreeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.assignToSelectedImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
   this.cmAddTag = new System.Windows.Forms.ToolStripMenuItem();
   this.cmRemoveTag = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
   this.sortAlphaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.SortByTagDatetoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.sortAlphaToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
   this.cmProperties = new System.Windows.Forms.ToolStripMenuItem();
   this.ratingContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.rating_clearMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.rating_1stars = new System.Windows.Forms.ToolStripMenuItem();
   this.rating_2stars = new System.Windows.Forms.ToolStripMenuItem();
   this.rating_3stars = new System.Windows.Forms.ToolStripMenuItem();
   this.rating_4stars = new System.Windows.Forms.ToolStripMenuItem();
   this.rating_5stars = new System.Windows.Forms.ToolStripMenuItem();
   this.SelectedImagesContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.RemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.savedQueryContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.savedQueryEditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.SavedQueryRemoveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.foldersViewContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.createTagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.categoriesContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
   this.editCategoriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
   this.dateTextContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
   this.dateTakenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.dateDigitizedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.fileNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
   this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
   this.toolStripContainer1.ContentPanel.SuspendLayout();
   this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
   this.toolStripContainer1.SuspendLayout();
   this.statusStrip1.SuspendLayout();
   this.splitContainer1.Panel1.SuspendLayout();
   this.splitContainer1.Panel2.SuspendLayout();
   this.splitContainer1.SuspendLayout();
   this.cView2.SuspendLayout();
   this.splitContainer2.Panel1.SuspendLayout();
   this.splitContainer2.Panel2.SuspendLayout();
   this.splitContainer2.SuspendLayout();
   this.splitContainer3.Panel1.SuspendLayout();
   this.splitContainer3.Panel2.SuspendLayout();
   this.splitContainer3.SuspendLayout();
   this.myPhotoIndexPanel1.SuspendLayout();
   this.cView3.SuspendLayout();
   this.cView1.SuspendLayout();
   this.myPhotoIndexSplitContainer1.Panel1.SuspendLayout();
   this.myPhotoIndexSplitContainer1.Panel2.SuspendLayout();
   this.myPhotoIndexSplitContainer1.SuspendLayout();
   this.toolStripContainer2.BottomToolStripPanel.SuspendLayout();
   this.toolStripContainer2.SuspendLayout();
   this.tabsToolStrip.SuspendLayout();
   this.menuStrip1.SuspendLayout();
   this.imageContextMenu.SuspendLayout();
   this.tagContextMenu.SuspendLayout();
   this.TagTreeContextMenu.SuspendLayout();
   this.ratingContextMenu.SuspendLayout();
   this.SelectedImagesContextMenu.SuspendLayout();
   this.savedQueryContextMenuStrip.SuspendLayout();
   this.foldersViewContextMenu.SuspendLayout();
   this.categoriesContextMenuStrip.SuspendLayout();
   this.dateTextContextMenu.SuspendLayout();
   this.SuspendLayout();
   // 
   // toolStripContainer1
   // 
   this.toolStripContainer1.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.AccessibleDescription")));
   this.toolStripContainer1.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.AccessibleName")));
   resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
   // 
   // toolStripContainer1.BottomToolStripPanel
   // 
   this.toolStripContainer1.BottomToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.BottomToolStripPanel.AccessibleDescription")));
   this.toolStripContainer1.BottomToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.BottomToolStripPanel.AccessibleName")));
   this.toolStripContainer1.BottomToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer1.BottomToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel");
   this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
   this.toolStripContainer1.BottomToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.BottomToolStripPanel.Font")));
   // 
   // toolStripContainer1.ContentPanel
   // 
   this.toolStripContainer1.ContentPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.ContentPanel.AccessibleDescription")));
   this.toolStripContainer1.ContentPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.ContentPanel.AccessibleName")));
   resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
   this.toolStripContainer1.ContentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer1.ContentPanel.BackgroundImage")));
   this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
   this.toolStripContainer1.ContentPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.ContentPanel.Font")));
   this.toolStripContainer1.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.Font")));
   // 
   // toolStripContainer1.LeftToolStripPanel
   // 
   this.toolStripContainer1.LeftToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.LeftToolStripPanel.AccessibleDescription")));
   this.toolStripContainer1.LeftToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.LeftToolStripPanel.AccessibleName")));
   this.toolStripContainer1.LeftToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer1.LeftToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel");
   this.toolStripContainer1.LeftToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.LeftToolStripPanel.Font")));
   this.toolStripContainer1.Name = "toolStripContainer1";
   // 
   // toolStripContainer1.RightToolStripPanel
   // 
   this.toolStripContainer1.RightToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.RightToolStripPanel.AccessibleDescription")));
   this.toolStripContainer1.RightToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.RightToolStripPanel.AccessibleName")));
   this.toolStripContainer1.RightToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer1.RightToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel");
   this.toolStripContainer1.RightToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.RightToolStripPanel.Font")));
   // 
   // toolStripContainer1.TopToolStripPanel
   // 
   this.toolStripContainer1.TopToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer1.TopToolStripPanel.AccessibleDescription")));
   this.toolStripContainer1.TopToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer1.TopToolStripPanel.AccessibleName")));
   this.toolStripContainer1.TopToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer1.TopToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel");
   this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
   this.toolStripContainer1.TopToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer1.TopToolStripPanel.Font")));
   // 
   // statusStrip1
   // 
   this.statusStrip1.AccessibleDescription = ((string)(resources.GetObject("statusStrip1.AccessibleDescription")));
   this.statusStrip1.AccessibleName = ((string)(resources.GetObject("statusStrip1.AccessibleName")));
   resources.ApplyResources(this.statusStrip1, "statusStrip1");
   this.statusStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusStrip1.BackgroundImage")));
   this.statusStrip1.Font = ((System.Drawing.Font)(resources.GetObject("statusStrip1.Font")));
   this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ImageCountLabel,
            this.toolStripProgressBar1,
            this.alertIconToolStripStatusLabel});
   this.statusStrip1.Name = "statusStrip1";
   this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
   this.statusStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.statusStrip1_Paint);
   // 
   // ImageCountLabel
   // 
   this.ImageCountLabel.AccessibleDescription = ((string)(resources.GetObject("ImageCountLabel.AccessibleDescription")));
   this.ImageCountLabel.AccessibleName = ((string)(resources.GetObject("ImageCountLabel.AccessibleName")));
   resources.ApplyResources(this.ImageCountLabel, "ImageCountLabel");
   this.ImageCountLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImageCountLabel.BackgroundImage")));
   this.ImageCountLabel.Name = "ImageCountLabel";
   // 
   // toolStripProgressBar1
   // 
   this.toolStripProgressBar1.AccessibleDescription = ((string)(resources.GetObject("toolStripProgressBar1.AccessibleDescription")));
   this.toolStripProgressBar1.AccessibleName = ((string)(resources.GetObject("toolStripProgressBar1.AccessibleName")));
   resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
   this.toolStripProgressBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripProgressBar1.BackgroundImage")));
   this.toolStripProgressBar1.Name = "toolStripProgressBar1";
   this.toolStripProgressBar1.Text = resources.GetString("toolStripProgressBar1.Text");
   // 
   // alertIconToolStripStatusLabel
   // 
   this.alertIconToolStripStatusLabel.AccessibleDescription = ((string)(resources.GetObject("alertIconToolStripStatusLabel.AccessibleDescription")));
   this.alertIconToolStripStatusLabel.AccessibleName = ((string)(resources.GetObject("alertIconToolStripStatusLabel.AccessibleName")));
   resources.ApplyResources(this.alertIconToolStripStatusLabel, "alertIconToolStripStatusLabel");
   this.alertIconToolStripStatusLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("alertIconToolStripStatusLabel.BackgroundImage")));
   this.alertIconToolStripStatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.alertIconToolStripStatusLabel.Image = global::MyPhotoIndex.Properties.Resources.InfoIcon;
   this.alertIconToolStripStatusLabel.Name = "alertIconToolStripStatusLabel";
   // 
   // splitContainer1
   // 
   this.splitContainer1.AccessibleDescription = ((string)(resources.GetObject("splitContainer1.AccessibleDescription")));
   this.splitContainer1.AccessibleName = ((string)(resources.GetObject("splitContainer1.AccessibleName")));
   resources.ApplyResources(this.splitContainer1, "splitContainer1");
   this.splitContainer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer1.BackgroundImage")));
   this.splitContainer1.BottomMargin = 17;
   this.splitContainer1.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer1.Font")));
   this.splitContainer1.Name = "splitContainer1";
   // 
   // splitContainer1.Panel1
   // 
   this.splitContainer1.Panel1.AccessibleDescription = ((string)(resources.GetObject("splitContainer1.Panel1.AccessibleDescription")));
   this.splitContainer1.Panel1.AccessibleName = ((string)(resources.GetObject("splitContainer1.Panel1.AccessibleName")));
   resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
   this.splitContainer1.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer1.Panel1.BackgroundImage")));
   this.splitContainer1.Panel1.Controls.Add(this.cView2);
   this.splitContainer1.Panel1.Controls.Add(this.MyPhotoIndexTrackBar1);
   this.splitContainer1.Panel1.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer1.Panel1.Font")));
   // 
   // splitContainer1.Panel2
   // 
   this.splitContainer1.Panel2.AccessibleDescription = ((string)(resources.GetObject("splitContainer1.Panel2.AccessibleDescription")));
   this.splitContainer1.Panel2.AccessibleName = ((string)(resources.GetObject("splitContainer1.Panel2.AccessibleName")));
   resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
   this.splitContainer1.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer1.Panel2.BackgroundImage")));
   this.splitContainer1.Panel2.Controls.Add(this.cView1);
   this.splitContainer1.Panel2.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer1.Panel2.Font")));
   this.splitContainer1.TopMargin = 28;
   this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
   // 
   // cView2
   // 
   this.cView2.AccessibleDescription = ((string)(resources.GetObject("cView2.AccessibleDescription")));
   this.cView2.AccessibleName = ((string)(resources.GetObject("cView2.AccessibleName")));
   resources.ApplyResources(this.cView2, "cView2");
   this.cView2.BackColor = System.Drawing.SystemColors.Control;
   this.cView2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView2.BackgroundImage")));
   this.cView2.Controls.Add(this.splitContainer2);
   this.cView2.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
   this.cView2.Font = ((System.Drawing.Font)(resources.GetObject("cView2.Font")));
   this.cView2.Frame = new System.Windows.Forms.Padding(0, 54, 0, 0);
   this.cView2.Name = "cView2";
   this.cView2.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(162)))), ((int)(((byte)(192)))));
   // 
   // cView2.ToolStrip
   // 
   this.cView2.ToolStrip.AccessibleDescription = ((string)(resources.GetObject("cView2.ToolStrip.AccessibleDescription")));
   this.cView2.ToolStrip.AccessibleName = ((string)(resources.GetObject("cView2.ToolStrip.AccessibleName")));
   this.cView2.ToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cView2.ToolStrip.Anchor")));
   this.cView2.ToolStrip.AutoSize = ((bool)(resources.GetObject("cView2.ToolStrip.AutoSize")));
   this.cView2.ToolStrip.BackColor = System.Drawing.Color.Transparent;
   this.cView2.ToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView2.ToolStrip.BackgroundImage")));
   this.cView2.ToolStrip.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("cView2.ToolStrip.BackgroundImageLayout")));
   this.cView2.ToolStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cView2.ToolStrip.Dock")));
   this.cView2.ToolStrip.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
   this.cView2.ToolStrip.Font = ((System.Drawing.Font)(resources.GetObject("cView2.ToolStrip.Font")));
   this.cView2.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
   this.cView2.ToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
   this.cView2.ToolStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cView2.ToolStrip.ImeMode")));
   this.cView2.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddTagCategory,
            this.UnTaggedItemsToolStripButton,
            this.datePicktoolStripSplitButton,
            this.ShowAllImages,
            this.FilterTypeToolStripDropDownButton,
            this.shareToolStripButton});
   this.cView2.ToolStrip.Location = ((System.Drawing.Point)(resources.GetObject("cView2.ToolStrip.Location")));
   this.cView2.ToolStrip.Name = "m_toolStrip1";
   this.cView2.ToolStrip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cView2.ToolStrip.Padding")));
   this.cView2.ToolStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cView2.ToolStrip.RightToLeft")));
   this.cView2.ToolStrip.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(161)))), ((int)(((byte)(191)))));
   this.cView2.ToolStrip.Size = ((System.Drawing.Size)(resources.GetObject("cView2.ToolStrip.Size")));
   this.cView2.ToolStrip.TabIndex = ((int)(resources.GetObject("cView2.ToolStrip.TabIndex")));
   this.cView2.ToolStrip.Text = resources.GetString("cView2.ToolStrip.Text");
   this.cView2.ToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cView2_ToolStrip_ItemClicked);
   // 
   // splitContainer2
   // 
   this.splitContainer2.AccessibleDescription = ((string)(resources.GetObject("splitContainer2.AccessibleDescription")));
   this.splitContainer2.AccessibleName = ((string)(resources.GetObject("splitContainer2.AccessibleName")));
   resources.ApplyResources(this.splitContainer2, "splitContainer2");
   this.splitContainer2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer2.BackgroundImage")));
   this.splitContainer2.BottomMargin = 0;
   this.splitContainer2.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer2.Font")));
   this.splitContainer2.Name = "splitContainer2";
   // 
   // splitContainer2.Panel1
   // 
   this.splitContainer2.Panel1.AccessibleDescription = ((string)(resources.GetObject("splitContainer2.Panel1.AccessibleDescription")));
   this.splitContainer2.Panel1.AccessibleName = ((string)(resources.GetObject("splitContainer2.Panel1.AccessibleName")));
   resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
   this.splitContainer2.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer2.Panel1.BackgroundImage")));
   this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
   this.splitContainer2.Panel1.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer2.Panel1.Font")));
   // 
   // splitContainer2.Panel2
   // 
   this.splitContainer2.Panel2.AccessibleDescription = ((string)(resources.GetObject("splitContainer2.Panel2.AccessibleDescription")));
   this.splitContainer2.Panel2.AccessibleName = ((string)(resources.GetObject("splitContainer2.Panel2.AccessibleName")));
   resources.ApplyResources(this.splitContainer2.Panel2, "splitContainer2.Panel2");
   this.splitContainer2.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
   this.splitContainer2.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer2.Panel2.BackgroundImage")));
   this.splitContainer2.Panel2.Controls.Add(this.cView3);
   this.splitContainer2.Panel2.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer2.Panel2.Font")));
   this.splitContainer2.TopMargin = 0;
   this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
   // 
   // splitContainer3
   // 
   this.splitContainer3.AccessibleDescription = ((string)(resources.GetObject("splitContainer3.AccessibleDescription")));
   this.splitContainer3.AccessibleName = ((string)(resources.GetObject("splitContainer3.AccessibleName")));
   resources.ApplyResources(this.splitContainer3, "splitContainer3");
   this.splitContainer3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer3.BackgroundImage")));
   this.splitContainer3.BottomMargin = 0;
   this.splitContainer3.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer3.Font")));
   this.splitContainer3.Name = "splitContainer3";
   // 
   // splitContainer3.Panel1
   // 
   this.splitContainer3.Panel1.AccessibleDescription = ((string)(resources.GetObject("splitContainer3.Panel1.AccessibleDescription")));
   this.splitContainer3.Panel1.AccessibleName = ((string)(resources.GetObject("splitContainer3.Panel1.AccessibleName")));
   resources.ApplyResources(this.splitContainer3.Panel1, "splitContainer3.Panel1");
   this.splitContainer3.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer3.Panel1.BackgroundImage")));
   this.splitContainer3.Panel1.Controls.Add(this.treeView1);
   this.splitContainer3.Panel1.Controls.Add(this.myPhotoIndexImageTagTreeView1);
   this.splitContainer3.Panel1.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer3.Panel1.Font")));
   // 
   // splitContainer3.Panel2
   // 
   this.splitContainer3.Panel2.AccessibleDescription = ((string)(resources.GetObject("splitContainer3.Panel2.AccessibleDescription")));
   this.splitContainer3.Panel2.AccessibleName = ((string)(resources.GetObject("splitContainer3.Panel2.AccessibleName")));
   resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
   this.splitContainer3.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitContainer3.Panel2.BackgroundImage")));
   this.splitContainer3.Panel2.Controls.Add(this.myPhotoIndexPanel1);
   this.splitContainer3.Panel2.Font = ((System.Drawing.Font)(resources.GetObject("splitContainer3.Panel2.Font")));
   this.splitContainer3.TopMargin = 0;
   // 
   // treeView1
   // 
   this.treeView1.AccessibleDescription = ((string)(resources.GetObject("treeView1.AccessibleDescription")));
   this.treeView1.AccessibleName = ((string)(resources.GetObject("treeView1.AccessibleName")));
   this.treeView1.AllowDrop = true;
   resources.ApplyResources(this.treeView1, "treeView1");
   this.treeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(223)))), ((int)(((byte)(254)))));
   this.treeView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("treeView1.BackgroundImage")));
   this.treeView1.CheckBoxes = false;
   this.treeView1.DisplayType = MyPhotoIndex.Controls.TreeView.DisplayTypeEnum.Default;
   this.treeView1.Font = ((System.Drawing.Font)(resources.GetObject("treeView1.Font")));
   this.treeView1.HotTracking = true;
   this.treeView1.Icons = false;
   this.treeView1.ImageList = this.imageList1;
   this.treeView1.ItemHeight = 20;
   this.treeView1.Name = "treeView1";
   this.treeView1.ScrollOffset = 0;
   this.treeView1.ShowLines = false;
   this.treeView1.ShowNodeToolTips = true;
   this.treeView1.ShowPlusMinus = true;
   this.treeView1.ShowRootLines = false;
   this.treeView1.ShowScrollBar = true;
   this.treeView1.Sorted = true;
   this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
   // 
   // imageList1
   // 
   this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
   this.imageList1.TransparentColor = System.Drawing.Color.White;
   this.imageList1.Images.SetKeyName(0, "");
   // 
   // myPhotoIndexImageTagTreeView1
   // 
   this.myPhotoIndexImageTagTreeView1.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexImageTagTreeView1.AccessibleDescription")));
   this.myPhotoIndexImageTagTreeView1.AccessibleName = ((string)(resources.GetObject("myPhotoIndexImageTagTreeView1.AccessibleName")));
   this.myPhotoIndexImageTagTreeView1.AllowDrop = true;
   resources.ApplyResources(this.myPhotoIndexImageTagTreeView1, "myPhotoIndexImageTagTreeView1");
   this.myPhotoIndexImageTagTreeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
   this.myPhotoIndexImageTagTreeView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexImageTagTreeView1.BackgroundImage")));
   this.myPhotoIndexImageTagTreeView1.CheckBoxes = true;
   this.myPhotoIndexImageTagTreeView1.DisplayType = MyPhotoIndex.Controls.TreeView.DisplayTypeEnum.Drop;
   this.myPhotoIndexImageTagTreeView1.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexImageTagTreeView1.Font")));
   this.myPhotoIndexImageTagTreeView1.HotTracking = false;
   this.myPhotoIndexImageTagTreeView1.Icons = false;
   this.myPhotoIndexImageTagTreeView1.ImageList = null;
   this.myPhotoIndexImageTagTreeView1.ItemHeight = 30;
   this.myPhotoIndexImageTagTreeView1.Name = "myPhotoIndexImageTagTreeView1";
   this.myPhotoIndexImageTagTreeView1.ScrollOffset = 0;
   this.myPhotoIndexImageTagTreeView1.ShowLines = false;
   this.myPhotoIndexImageTagTreeView1.ShowNodeToolTips = true;
   this.myPhotoIndexImageTagTreeView1.ShowPlusMinus = false;
   this.myPhotoIndexImageTagTreeView1.ShowRootLines = false;
   this.myPhotoIndexImageTagTreeView1.ShowScrollBar = true;
   this.myPhotoIndexImageTagTreeView1.Sorted = true;
   this.myPhotoIndexImageTagTreeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.myPhotoIndexImageTagTreeView1_NodeMouseClick);
   // 
   // myPhotoIndexPanel1
   // 
   this.myPhotoIndexPanel1.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexPanel1.AccessibleDescription")));
   this.myPhotoIndexPanel1.AccessibleName = ((string)(resources.GetObject("myPhotoIndexPanel1.AccessibleName")));
   resources.ApplyResources(this.myPhotoIndexPanel1, "myPhotoIndexPanel1");
   this.myPhotoIndexPanel1.BackColor = System.Drawing.SystemColors.Control;
   this.myPhotoIndexPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexPanel1.BackgroundImage")));
   this.myPhotoIndexPanel1.Controls.Add(this.tagsPaletteThumbnailViewer);
   this.myPhotoIndexPanel1.FirstColor = System.Drawing.Color.LightSteelBlue;
   this.myPhotoIndexPanel1.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexPanel1.Font")));
   this.myPhotoIndexPanel1.Frame = new System.Windows.Forms.Padding(0, 25, 0, 0);
   this.myPhotoIndexPanel1.Name = "myPhotoIndexPanel1";
   this.myPhotoIndexPanel1.SecondColor = System.Drawing.Color.LightCyan;
   // 
   // myPhotoIndexPanel1.ToolStrip
   // 
   this.myPhotoIndexPanel1.ToolStrip.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.AccessibleDescription")));
   this.myPhotoIndexPanel1.ToolStrip.AccessibleName = ((string)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.AccessibleName")));
   this.myPhotoIndexPanel1.ToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Anchor")));
   this.myPhotoIndexPanel1.ToolStrip.AutoSize = ((bool)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.AutoSize")));
   this.myPhotoIndexPanel1.ToolStrip.BackColor = System.Drawing.Color.Transparent;
   this.myPhotoIndexPanel1.ToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.BackgroundImage")));
   this.myPhotoIndexPanel1.ToolStrip.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.BackgroundImageLayout")));
   this.myPhotoIndexPanel1.ToolStrip.CanOverflow = false;
   this.myPhotoIndexPanel1.ToolStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Dock")));
   this.myPhotoIndexPanel1.ToolStrip.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
   this.myPhotoIndexPanel1.ToolStrip.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Font")));
   this.myPhotoIndexPanel1.ToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
   this.myPhotoIndexPanel1.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
   this.myPhotoIndexPanel1.ToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
   this.myPhotoIndexPanel1.ToolStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.ImeMode")));
   this.myPhotoIndexPanel1.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearTagsPaletteToolStripButton});
   this.myPhotoIndexPanel1.ToolStrip.Location = ((System.Drawing.Point)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Location")));
   this.myPhotoIndexPanel1.ToolStrip.Name = "m_toolStrip1";
   this.myPhotoIndexPanel1.ToolStrip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Padding")));
   this.myPhotoIndexPanel1.ToolStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.RightToLeft")));
   this.myPhotoIndexPanel1.ToolStrip.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(162)))), ((int)(((byte)(192)))));
   this.myPhotoIndexPanel1.ToolStrip.Size = ((System.Drawing.Size)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.Size")));
   this.myPhotoIndexPanel1.ToolStrip.TabIndex = ((int)(resources.GetObject("myPhotoIndexPanel1.ToolStrip.TabIndex")));
   this.myPhotoIndexPanel1.ToolStrip.Text = resources.GetString("myPhotoIndexPanel1.ToolStrip.Text");
   // 
   // tagsPaletteThumbnailViewer
   // 
   this.tagsPaletteThumbnailViewer.AccessibleDescription = ((string)(resources.GetObject("tagsPaletteThumbnailViewer.AccessibleDescription")));
   this.tagsPaletteThumbnailViewer.AccessibleName = ((string)(resources.GetObject("tagsPaletteThumbnailViewer.AccessibleName")));
   this.tagsPaletteThumbnailViewer.AllowDrag = true;
   resources.ApplyResources(this.tagsPaletteThumbnailViewer, "tagsPaletteThumbnailViewer");
   this.tagsPaletteThumbnailViewer.BackgroundColor = System.Drawing.Color.White;
   this.tagsPaletteThumbnailViewer.Buffered = true;
   this.tagsPaletteThumbnailViewer.CategoryRenderer = categoryRenderer1;
   this.tagsPaletteThumbnailViewer.ExtendNumberOfRows = false;
   this.tagsPaletteThumbnailViewer.ImageBottomMargin = 10;
   this.tagsPaletteThumbnailViewer.ImageBoxHeight = 32F;
   this.tagsPaletteThumbnailViewer.ImageBoxWidth = 32F;
   this.tagsPaletteThumbnailViewer.ImageColumns = 3;
   this.tagsPaletteThumbnailViewer.ImageMissingImage = global::MyPhotoIndex.Properties.Resources.Tag;
   this.tagsPaletteThumbnailViewer.ImageTopMargin = 10;
   this.tagsPaletteThumbnailViewer.MaximumImageColumns = 10;
   this.tagsPaletteThumbnailViewer.Name = "tagsPaletteThumbnailViewer";
   this.tagsPaletteThumbnailViewer.OverideImageSize = false;
   this.tagsPaletteThumbnailViewer.ScrollbarVisible = true;
   this.tagsPaletteThumbnailViewer.ShowDetails = false;
   this.tagsPaletteThumbnailViewer.ShowInfoIcons = false;
   this.tagsPaletteThumbnailViewer.SingleSelection = false;
   this.tagsPaletteThumbnailViewer.ThumbnailTextInfoDisplayType = MyPhotoIndex.Controls.ThumbnailTextInfo.Top;
   this.tagsPaletteThumbnailViewer.UseCheckBoxes = false;
   this.tagsPaletteThumbnailViewer.UseSelection = true;
   this.tagsPaletteThumbnailViewer.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
   // 
   // clearTagsPaletteToolStripButton
   // 
   this.clearTagsPaletteToolStripButton.AccessibleDescription = ((string)(resources.GetObject("clearTagsPaletteToolStripButton.AccessibleDescription")));
   this.clearTagsPaletteToolStripButton.AccessibleName = ((string)(resources.GetObject("clearTagsPaletteToolStripButton.AccessibleName")));
   resources.ApplyResources(this.clearTagsPaletteToolStripButton, "clearTagsPaletteToolStripButton");
   this.clearTagsPaletteToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("clearTagsPaletteToolStripButton.BackgroundImage")));
   this.clearTagsPaletteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.clearTagsPaletteToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.UnselectTags;
   this.clearTagsPaletteToolStripButton.Name = "clearTagsPaletteToolStripButton";
   // 
   // cView3
   // 
   this.cView3.AccessibleDescription = ((string)(resources.GetObject("cView3.AccessibleDescription")));
   this.cView3.AccessibleName = ((string)(resources.GetObject("cView3.AccessibleName")));
   resources.ApplyResources(this.cView3, "cView3");
   this.cView3.BackColor = System.Drawing.SystemColors.Control;
   this.cView3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView3.BackgroundImage")));
   this.cView3.Controls.Add(this.SelectedThumbnailViewer);
   this.cView3.FirstColor = System.Drawing.Color.LightSteelBlue;
   this.cView3.Font = ((System.Drawing.Font)(resources.GetObject("cView3.Font")));
   this.cView3.Frame = new System.Windows.Forms.Padding(0, 25, 0, 0);
   this.cView3.Name = "cView3";
   this.cView3.SecondColor = System.Drawing.Color.LightCyan;
   // 
   // cView3.ToolStrip
   // 
   this.cView3.ToolStrip.AccessibleDescription = ((string)(resources.GetObject("cView3.ToolStrip.AccessibleDescription")));
   this.cView3.ToolStrip.AccessibleName = ((string)(resources.GetObject("cView3.ToolStrip.AccessibleName")));
   this.cView3.ToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cView3.ToolStrip.Anchor")));
   this.cView3.ToolStrip.AutoSize = ((bool)(resources.GetObject("cView3.ToolStrip.AutoSize")));
   this.cView3.ToolStrip.BackColor = System.Drawing.Color.Transparent;
   this.cView3.ToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView3.ToolStrip.BackgroundImage")));
   this.cView3.ToolStrip.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("cView3.ToolStrip.BackgroundImageLayout")));
   this.cView3.ToolStrip.CanOverflow = false;
   this.cView3.ToolStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cView3.ToolStrip.Dock")));
   this.cView3.ToolStrip.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(238)))), ((int)(((byte)(255)))));
   this.cView3.ToolStrip.Font = ((System.Drawing.Font)(resources.GetObject("cView3.ToolStrip.Font")));
   this.cView3.ToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
   this.cView3.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
   this.cView3.ToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
   this.cView3.ToolStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cView3.ToolStrip.ImeMode")));
   this.cView3.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Print,
            this.Mail,
            this.ClearSelectedToolStripButton,
            this.SyncSelectedToolStripButton});
   this.cView3.ToolStrip.Location = ((System.Drawing.Point)(resources.GetObject("cView3.ToolStrip.Location")));
   this.cView3.ToolStrip.Name = "m_toolStrip1";
   this.cView3.ToolStrip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cView3.ToolStrip.Padding")));
   this.cView3.ToolStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cView3.ToolStrip.RightToLeft")));
   this.cView3.ToolStrip.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(137)))), ((int)(((byte)(162)))), ((int)(((byte)(192)))));
   this.cView3.ToolStrip.Size = ((System.Drawing.Size)(resources.GetObject("cView3.ToolStrip.Size")));
   this.cView3.ToolStrip.TabIndex = ((int)(resources.GetObject("cView3.ToolStrip.TabIndex")));
   this.cView3.ToolStrip.Text = resources.GetString("cView3.ToolStrip.Text");
   this.cView3.ToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cView3_ToolStrip_ItemClicked);
   // 
   // SelectedThumbnailViewer
   // 
   this.SelectedThumbnailViewer.AccessibleDescription = ((string)(resources.GetObject("SelectedThumbnailViewer.AccessibleDescription")));
   this.SelectedThumbnailViewer.AccessibleName = ((string)(resources.GetObject("SelectedThumbnailViewer.AccessibleName")));
   this.SelectedThumbnailViewer.AllowDrag = false;
   resources.ApplyResources(this.SelectedThumbnailViewer, "SelectedThumbnailViewer");
   this.SelectedThumbnailViewer.BackgroundColor = System.Drawing.Color.White;
   this.SelectedThumbnailViewer.Buffered = true;
   this.SelectedThumbnailViewer.CategoryRenderer = categoryRenderer2;
   this.SelectedThumbnailViewer.ExtendNumberOfRows = false;
   this.SelectedThumbnailViewer.ImageBottomMargin = 10;
   this.SelectedThumbnailViewer.ImageBoxHeight = 32F;
   this.SelectedThumbnailViewer.ImageBoxWidth = 32F;
   this.SelectedThumbnailViewer.ImageColumns = 4;
   this.SelectedThumbnailViewer.ImageMissingImage = global::MyPhotoIndex.Properties.Resources.ImageMissing;
   this.SelectedThumbnailViewer.ImageTopMargin = 10;
   this.SelectedThumbnailViewer.MaximumImageColumns = 10;
   this.SelectedThumbnailViewer.Name = "SelectedThumbnailViewer";
   this.SelectedThumbnailViewer.OverideImageSize = false;
   this.SelectedThumbnailViewer.ScrollbarVisible = true;
   this.SelectedThumbnailViewer.ShowDetails = false;
   this.SelectedThumbnailViewer.ShowInfoIcons = false;
   this.SelectedThumbnailViewer.SingleSelection = false;
   this.SelectedThumbnailViewer.ThumbnailTextInfoDisplayType = MyPhotoIndex.Controls.ThumbnailTextInfo.Top;
   this.SelectedThumbnailViewer.UseCheckBoxes = false;
   this.SelectedThumbnailViewer.UseSelection = true;
   this.SelectedThumbnailViewer.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
   // 
   // Print
   // 
   this.Print.AccessibleDescription = ((string)(resources.GetObject("Print.AccessibleDescription")));
   this.Print.AccessibleName = ((string)(resources.GetObject("Print.AccessibleName")));
   resources.ApplyResources(this.Print, "Print");
   this.Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Print.BackgroundImage")));
   this.Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.Print.Image = global::MyPhotoIndex.Properties.Resources.Print;
   this.Print.Name = "Print";
   // 
   // Mail
   // 
   this.Mail.AccessibleDescription = ((string)(resources.GetObject("Mail.AccessibleDescription")));
   this.Mail.AccessibleName = ((string)(resources.GetObject("Mail.AccessibleName")));
   resources.ApplyResources(this.Mail, "Mail");
   this.Mail.BackColor = System.Drawing.Color.Transparent;
   this.Mail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Mail.BackgroundImage")));
   this.Mail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.Mail.Image = global::MyPhotoIndex.Properties.Resources.Share1;
   this.Mail.Name = "Mail";
   // 
   // ClearSelectedToolStripButton
   // 
   this.ClearSelectedToolStripButton.AccessibleDescription = ((string)(resources.GetObject("ClearSelectedToolStripButton.AccessibleDescription")));
   this.ClearSelectedToolStripButton.AccessibleName = ((string)(resources.GetObject("ClearSelectedToolStripButton.AccessibleName")));
   resources.ApplyResources(this.ClearSelectedToolStripButton, "ClearSelectedToolStripButton");
   this.ClearSelectedToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ClearSelectedToolStripButton.BackgroundImage")));
   this.ClearSelectedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.ClearSelectedToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.UnselectImages;
   this.ClearSelectedToolStripButton.Name = "ClearSelectedToolStripButton";
   // 
   // SyncSelectedToolStripButton
   // 
   this.SyncSelectedToolStripButton.AccessibleDescription = ((string)(resources.GetObject("SyncSelectedToolStripButton.AccessibleDescription")));
   this.SyncSelectedToolStripButton.AccessibleName = ((string)(resources.GetObject("SyncSelectedToolStripButton.AccessibleName")));
   resources.ApplyResources(this.SyncSelectedToolStripButton, "SyncSelectedToolStripButton");
   this.SyncSelectedToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SyncSelectedToolStripButton.BackgroundImage")));
   this.SyncSelectedToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.SyncSelectedToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.syncImages;
   this.SyncSelectedToolStripButton.Name = "SyncSelectedToolStripButton";
   // 
   // AddTagCategory
   // 
   this.AddTagCategory.AccessibleDescription = ((string)(resources.GetObject("AddTagCategory.AccessibleDescription")));
   this.AddTagCategory.AccessibleName = ((string)(resources.GetObject("AddTagCategory.AccessibleName")));
   resources.ApplyResources(this.AddTagCategory, "AddTagCategory");
   this.AddTagCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AddTagCategory.BackgroundImage")));
   this.AddTagCategory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.AddTagCategory.Image = global::MyPhotoIndex.Properties.Resources.AddTag;
   this.AddTagCategory.Name = "AddTagCategory";
   // 
   // UnTaggedItemsToolStripButton
   // 
   this.UnTaggedItemsToolStripButton.AccessibleDescription = ((string)(resources.GetObject("UnTaggedItemsToolStripButton.AccessibleDescription")));
   this.UnTaggedItemsToolStripButton.AccessibleName = ((string)(resources.GetObject("UnTaggedItemsToolStripButton.AccessibleName")));
   resources.ApplyResources(this.UnTaggedItemsToolStripButton, "UnTaggedItemsToolStripButton");
   this.UnTaggedItemsToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UnTaggedItemsToolStripButton.BackgroundImage")));
   this.UnTaggedItemsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.UnTaggedItemsToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.FindUnTagged;
   this.UnTaggedItemsToolStripButton.Name = "UnTaggedItemsToolStripButton";
   // 
   // datePicktoolStripSplitButton
   // 
   this.datePicktoolStripSplitButton.AccessibleDescription = ((string)(resources.GetObject("datePicktoolStripSplitButton.AccessibleDescription")));
   this.datePicktoolStripSplitButton.AccessibleName = ((string)(resources.GetObject("datePicktoolStripSplitButton.AccessibleName")));
   resources.ApplyResources(this.datePicktoolStripSplitButton, "datePicktoolStripSplitButton");
   this.datePicktoolStripSplitButton.BackColor = System.Drawing.Color.Transparent;
   this.datePicktoolStripSplitButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("datePicktoolStripSplitButton.BackgroundImage")));
   this.datePicktoolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.datePicktoolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LastWeek,
            this.LastMonth});
   this.datePicktoolStripSplitButton.Image = global::MyPhotoIndex.Properties.Resources.cal30Days;
   this.datePicktoolStripSplitButton.Name = "datePicktoolStripSplitButton";
   // 
   // LastWeek
   // 
   this.LastWeek.AccessibleDescription = ((string)(resources.GetObject("LastWeek.AccessibleDescription")));
   this.LastWeek.AccessibleName = ((string)(resources.GetObject("LastWeek.AccessibleName")));
   resources.ApplyResources(this.LastWeek, "LastWeek");
   this.LastWeek.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LastWeek.BackgroundImage")));
   this.LastWeek.Image = global::MyPhotoIndex.Properties.Resources.cal07Days;
   this.LastWeek.Name = "LastWeek";
   this.LastWeek.ShortcutKeyDisplayString = ((string)(resources.GetObject("LastWeek.ShortcutKeyDisplayString")));
   // 
   // LastMonth
   // 
   this.LastMonth.AccessibleDescription = ((string)(resources.GetObject("LastMonth.AccessibleDescription")));
   this.LastMonth.AccessibleName = ((string)(resources.GetObject("LastMonth.AccessibleName")));
   resources.ApplyResources(this.LastMonth, "LastMonth");
   this.LastMonth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LastMonth.BackgroundImage")));
   this.LastMonth.Image = global::MyPhotoIndex.Properties.Resources.cal30Days;
   this.LastMonth.Name = "LastMonth";
   this.LastMonth.ShortcutKeyDisplayString = ((string)(resources.GetObject("LastMonth.ShortcutKeyDisplayString")));
   // 
   // ShowAllImages
   // 
   this.ShowAllImages.AccessibleDescription = ((string)(resources.GetObject("ShowAllImages.AccessibleDescription")));
   this.ShowAllImages.AccessibleName = ((string)(resources.GetObject("ShowAllImages.AccessibleName")));
   resources.ApplyResources(this.ShowAllImages, "ShowAllImages");
   this.ShowAllImages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ShowAllImages.BackgroundImage")));
   this.ShowAllImages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.ShowAllImages.Image = global::MyPhotoIndex.Properties.Resources.FilterCancel;
   this.ShowAllImages.Name = "ShowAllImages";
   // 
   // FilterTypeToolStripDropDownButton
   // 
   this.FilterTypeToolStripDropDownButton.AccessibleDescription = ((string)(resources.GetObject("FilterTypeToolStripDropDownButton.AccessibleDescription")));
   this.FilterTypeToolStripDropDownButton.AccessibleName = ((string)(resources.GetObject("FilterTypeToolStripDropDownButton.AccessibleName")));
   resources.ApplyResources(this.FilterTypeToolStripDropDownButton, "FilterTypeToolStripDropDownButton");
   this.FilterTypeToolStripDropDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FilterTypeToolStripDropDownButton.BackgroundImage")));
   this.FilterTypeToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.FilterTypeToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TagsViewToolStripMenuItem,
            this.FolderViewToolStripMenuItem});
   this.FilterTypeToolStripDropDownButton.Image = global::MyPhotoIndex.Properties.Resources.Folder;
   this.FilterTypeToolStripDropDownButton.Name = "FilterTypeToolStripDropDownButton";
   // 
   // TagsViewToolStripMenuItem
   // 
   this.TagsViewToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("TagsViewToolStripMenuItem.AccessibleDescription")));
   this.TagsViewToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("TagsViewToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.TagsViewToolStripMenuItem, "TagsViewToolStripMenuItem");
   this.TagsViewToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TagsViewToolStripMenuItem.BackgroundImage")));
   this.TagsViewToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Tag;
   this.TagsViewToolStripMenuItem.Name = "TagsViewToolStripMenuItem";
   this.TagsViewToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("TagsViewToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // FolderViewToolStripMenuItem
   // 
   this.FolderViewToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("FolderViewToolStripMenuItem.AccessibleDescription")));
   this.FolderViewToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("FolderViewToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.FolderViewToolStripMenuItem, "FolderViewToolStripMenuItem");
   this.FolderViewToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FolderViewToolStripMenuItem.BackgroundImage")));
   this.FolderViewToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Folder;
   this.FolderViewToolStripMenuItem.Name = "FolderViewToolStripMenuItem";
   this.FolderViewToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("FolderViewToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // shareToolStripButton
   // 
   this.shareToolStripButton.AccessibleDescription = ((string)(resources.GetObject("shareToolStripButton.AccessibleDescription")));
   this.shareToolStripButton.AccessibleName = ((string)(resources.GetObject("shareToolStripButton.AccessibleName")));
   resources.ApplyResources(this.shareToolStripButton, "shareToolStripButton");
   this.shareToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("shareToolStripButton.BackgroundImage")));
   this.shareToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.shareToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.Share;
   this.shareToolStripButton.Name = "shareToolStripButton";
   // 
   // MyPhotoIndexTrackBar1
   // 
   this.MyPhotoIndexTrackBar1.AccessibleDescription = ((string)(resources.GetObject("MyPhotoIndexTrackBar1.AccessibleDescription")));
   this.MyPhotoIndexTrackBar1.AccessibleName = ((string)(resources.GetObject("MyPhotoIndexTrackBar1.AccessibleName")));
   resources.ApplyResources(this.MyPhotoIndexTrackBar1, "MyPhotoIndexTrackBar1");
   this.MyPhotoIndexTrackBar1.BackColor = System.Drawing.Color.Transparent;
   this.MyPhotoIndexTrackBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MyPhotoIndexTrackBar1.BackgroundImage")));
   this.MyPhotoIndexTrackBar1.Font = ((System.Drawing.Font)(resources.GetObject("MyPhotoIndexTrackBar1.Font")));
   this.MyPhotoIndexTrackBar1.Maximum = 1;
   this.MyPhotoIndexTrackBar1.MaximumSize = new System.Drawing.Size(150, 20);
   this.MyPhotoIndexTrackBar1.Minimum = 8;
   this.MyPhotoIndexTrackBar1.MinimumSize = new System.Drawing.Size(150, 20);
   this.MyPhotoIndexTrackBar1.Name = "MyPhotoIndexTrackBar1";
   this.MyPhotoIndexTrackBar1.Transparent = true;
   this.MyPhotoIndexTrackBar1.Value = 5;
   this.MyPhotoIndexTrackBar1.ValueChanged += new System.EventHandler(this.MyPhotoIndexTrackBar1_ValueChanged);
   // 
   // cView1
   // 
   this.cView1.AccessibleDescription = ((string)(resources.GetObject("cView1.AccessibleDescription")));
   this.cView1.AccessibleName = ((string)(resources.GetObject("cView1.AccessibleName")));
   resources.ApplyResources(this.cView1, "cView1");
   this.cView1.BackColor = System.Drawing.SystemColors.Control;
   this.cView1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView1.BackgroundImage")));
   this.cView1.Controls.Add(this.myPhotoIndexSplitContainer1);
   this.cView1.FirstColor = System.Drawing.Color.LightSteelBlue;
   this.cView1.Font = ((System.Drawing.Font)(resources.GetObject("cView1.Font")));
   this.cView1.Frame = new System.Windows.Forms.Padding(0, 26, 0, 0);
   this.cView1.Name = "cView1";
   this.cView1.SecondColor = System.Drawing.Color.LightCyan;
   // 
   // cView1.ToolStrip
   // 
   this.cView1.ToolStrip.AccessibleDescription = ((string)(resources.GetObject("cView1.ToolStrip.AccessibleDescription")));
   this.cView1.ToolStrip.AccessibleName = ((string)(resources.GetObject("cView1.ToolStrip.AccessibleName")));
   this.cView1.ToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cView1.ToolStrip.Anchor")));
   this.cView1.ToolStrip.AutoSize = ((bool)(resources.GetObject("cView1.ToolStrip.AutoSize")));
   this.cView1.ToolStrip.BackColor = System.Drawing.Color.Transparent;
   this.cView1.ToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cView1.ToolStrip.BackgroundImage")));
   this.cView1.ToolStrip.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("cView1.ToolStrip.BackgroundImageLayout")));
   this.cView1.ToolStrip.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cView1.ToolStrip.Dock")));
   this.cView1.ToolStrip.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(234)))), ((int)(((byte)(252)))));
   this.cView1.ToolStrip.Font = ((System.Drawing.Font)(resources.GetObject("cView1.ToolStrip.Font")));
   this.cView1.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
   this.cView1.ToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
   this.cView1.ToolStrip.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cView1.ToolStrip.ImeMode")));
   this.cView1.ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripLabel3,
            this.sortOrderToolStripButton,
            this.SortToolStripComboBox,
            this.SortToolStripLabel,
            this.toolStripSeparator23,
            this.toolStripSearchButton,
            this.toolStripSearchBox,
            this.toolStripLabel1});
   this.cView1.ToolStrip.Location = ((System.Drawing.Point)(resources.GetObject("cView1.ToolStrip.Location")));
   this.cView1.ToolStrip.Name = "m_toolStrip1";
   this.cView1.ToolStrip.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cView1.ToolStrip.Padding")));
   this.cView1.ToolStrip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cView1.ToolStrip.RightToLeft")));
   this.cView1.ToolStrip.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(160)))), ((int)(((byte)(183)))));
   this.cView1.ToolStrip.Size = ((System.Drawing.Size)(resources.GetObject("cView1.ToolStrip.Size")));
   this.cView1.ToolStrip.TabIndex = ((int)(resources.GetObject("cView1.ToolStrip.TabIndex")));
   this.cView1.ToolStrip.Text = resources.GetString("cView1.ToolStrip.Text");
   this.cView1.ToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cView1_ToolStrip_ItemClicked);
   // 
   // myPhotoIndexSplitContainer1
   // 
   this.myPhotoIndexSplitContainer1.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.AccessibleDescription")));
   this.myPhotoIndexSplitContainer1.AccessibleName = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.AccessibleName")));
   resources.ApplyResources(this.myPhotoIndexSplitContainer1, "myPhotoIndexSplitContainer1");
   this.myPhotoIndexSplitContainer1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexSplitContainer1.BackgroundImage")));
   this.myPhotoIndexSplitContainer1.BottomMargin = 0;
   this.myPhotoIndexSplitContainer1.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexSplitContainer1.Font")));
   this.myPhotoIndexSplitContainer1.Name = "myPhotoIndexSplitContainer1";
   // 
   // myPhotoIndexSplitContainer1.Panel1
   // 
   this.myPhotoIndexSplitContainer1.Panel1.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.Panel1.AccessibleDescription")));
   this.myPhotoIndexSplitContainer1.Panel1.AccessibleName = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.Panel1.AccessibleName")));
   resources.ApplyResources(this.myPhotoIndexSplitContainer1.Panel1, "myPhotoIndexSplitContainer1.Panel1");
   this.myPhotoIndexSplitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
   this.myPhotoIndexSplitContainer1.Panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexSplitContainer1.Panel1.BackgroundImage")));
   this.myPhotoIndexSplitContainer1.Panel1.Controls.Add(this.toolStripContainer2);
   this.myPhotoIndexSplitContainer1.Panel1.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexSplitContainer1.Panel1.Font")));
   // 
   // myPhotoIndexSplitContainer1.Panel2
   // 
   this.myPhotoIndexSplitContainer1.Panel2.AccessibleDescription = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.Panel2.AccessibleDescription")));
   this.myPhotoIndexSplitContainer1.Panel2.AccessibleName = ((string)(resources.GetObject("myPhotoIndexSplitContainer1.Panel2.AccessibleName")));
   resources.ApplyResources(this.myPhotoIndexSplitContainer1.Panel2, "myPhotoIndexSplitContainer1.Panel2");
   this.myPhotoIndexSplitContainer1.Panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myPhotoIndexSplitContainer1.Panel2.BackgroundImage")));
   this.myPhotoIndexSplitContainer1.Panel2.Controls.Add(this.photoThumbViewer1);
   this.myPhotoIndexSplitContainer1.Panel2.Font = ((System.Drawing.Font)(resources.GetObject("myPhotoIndexSplitContainer1.Panel2.Font")));
   this.myPhotoIndexSplitContainer1.TopMargin = 0;
   // 
   // toolStripContainer2
   // 
   this.toolStripContainer2.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.AccessibleDescription")));
   this.toolStripContainer2.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.AccessibleName")));
   resources.ApplyResources(this.toolStripContainer2, "toolStripContainer2");
   // 
   // toolStripContainer2.BottomToolStripPanel
   // 
   this.toolStripContainer2.BottomToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.BottomToolStripPanel.AccessibleDescription")));
   this.toolStripContainer2.BottomToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.BottomToolStripPanel.AccessibleName")));
   this.toolStripContainer2.BottomToolStripPanel.BackColor = System.Drawing.Color.White;
   this.toolStripContainer2.BottomToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer2.BottomToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer2.BottomToolStripPanel, "toolStripContainer2.BottomToolStripPanel");
   this.toolStripContainer2.BottomToolStripPanel.Controls.Add(this.tabsToolStrip);
   this.toolStripContainer2.BottomToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.BottomToolStripPanel.Font")));
   // 
   // toolStripContainer2.ContentPanel
   // 
   this.toolStripContainer2.ContentPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.ContentPanel.AccessibleDescription")));
   this.toolStripContainer2.ContentPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.ContentPanel.AccessibleName")));
   resources.ApplyResources(this.toolStripContainer2.ContentPanel, "toolStripContainer2.ContentPanel");
   this.toolStripContainer2.ContentPanel.BackColor = System.Drawing.Color.White;
   this.toolStripContainer2.ContentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer2.ContentPanel.BackgroundImage")));
   this.toolStripContainer2.ContentPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.ContentPanel.Font")));
   this.toolStripContainer2.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.Font")));
   // 
   // toolStripContainer2.LeftToolStripPanel
   // 
   this.toolStripContainer2.LeftToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.LeftToolStripPanel.AccessibleDescription")));
   this.toolStripContainer2.LeftToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.LeftToolStripPanel.AccessibleName")));
   this.toolStripContainer2.LeftToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer2.LeftToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer2.LeftToolStripPanel, "toolStripContainer2.LeftToolStripPanel");
   this.toolStripContainer2.LeftToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.LeftToolStripPanel.Font")));
   this.toolStripContainer2.LeftToolStripPanelVisible = false;
   this.toolStripContainer2.Name = "toolStripContainer2";
   // 
   // toolStripContainer2.RightToolStripPanel
   // 
   this.toolStripContainer2.RightToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.RightToolStripPanel.AccessibleDescription")));
   this.toolStripContainer2.RightToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.RightToolStripPanel.AccessibleName")));
   this.toolStripContainer2.RightToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer2.RightToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer2.RightToolStripPanel, "toolStripContainer2.RightToolStripPanel");
   this.toolStripContainer2.RightToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.RightToolStripPanel.Font")));
   this.toolStripContainer2.RightToolStripPanelVisible = false;
   // 
   // toolStripContainer2.TopToolStripPanel
   // 
   this.toolStripContainer2.TopToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("toolStripContainer2.TopToolStripPanel.AccessibleDescription")));
   this.toolStripContainer2.TopToolStripPanel.AccessibleName = ((string)(resources.GetObject("toolStripContainer2.TopToolStripPanel.AccessibleName")));
   this.toolStripContainer2.TopToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripContainer2.TopToolStripPanel.BackgroundImage")));
   resources.ApplyResources(this.toolStripContainer2.TopToolStripPanel, "toolStripContainer2.TopToolStripPanel");
   this.toolStripContainer2.TopToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("toolStripContainer2.TopToolStripPanel.Font")));
   this.toolStripContainer2.TopToolStripPanelVisible = false;
   // 
   // tabsToolStrip
   // 
   this.tabsToolStrip.AccessibleDescription = ((string)(resources.GetObject("tabsToolStrip.AccessibleDescription")));
   this.tabsToolStrip.AccessibleName = ((string)(resources.GetObject("tabsToolStrip.AccessibleName")));
   resources.ApplyResources(this.tabsToolStrip, "tabsToolStrip");
   this.tabsToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabsToolStrip.BackgroundImage")));
   this.tabsToolStrip.CanOverflow = false;
   this.tabsToolStrip.FirstColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(234)))), ((int)(((byte)(252)))));
   this.tabsToolStrip.Font = ((System.Drawing.Font)(resources.GetObject("tabsToolStrip.Font")));
   this.tabsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
   this.tabsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTabToolStripButton});
   this.tabsToolStrip.Name = "tabsToolStrip";
   this.tabsToolStrip.SecondColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(160)))), ((int)(((byte)(183)))));
   this.tabsToolStrip.Stretch = true;
   // 
   // addTabToolStripButton
   // 
   this.addTabToolStripButton.AccessibleDescription = ((string)(resources.GetObject("addTabToolStripButton.AccessibleDescription")));
   this.addTabToolStripButton.AccessibleName = ((string)(resources.GetObject("addTabToolStripButton.AccessibleName")));
   resources.ApplyResources(this.addTabToolStripButton, "addTabToolStripButton");
   this.addTabToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addTabToolStripButton.BackgroundImage")));
   this.addTabToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.addTabToolStripButton.Name = "addTabToolStripButton";
   // 
   // photoThumbViewer1
   // 
   this.photoThumbViewer1.AccessibleDescription = ((string)(resources.GetObject("photoThumbViewer1.AccessibleDescription")));
   this.photoThumbViewer1.AccessibleName = ((string)(resources.GetObject("photoThumbViewer1.AccessibleName")));
   this.photoThumbViewer1.AllowDrag = true;
   resources.ApplyResources(this.photoThumbViewer1, "photoThumbViewer1");
   this.photoThumbViewer1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(245)))), ((int)(((byte)(249)))));
   this.photoThumbViewer1.Buffered = true;
   this.photoThumbViewer1.CategoryRenderer = categoryRenderer3;
   this.photoThumbViewer1.ExtendNumberOfRows = true;
   this.photoThumbViewer1.ImageBottomMargin = 10;
   this.photoThumbViewer1.ImageBoxHeight = 32F;
   this.photoThumbViewer1.ImageBoxWidth = 32F;
   this.photoThumbViewer1.ImageColumns = 4;
   this.photoThumbViewer1.ImageMissingImage = global::MyPhotoIndex.Properties.Resources.ImageMissing;
   this.photoThumbViewer1.ImageTopMargin = 10;
   this.photoThumbViewer1.MaximumImageColumns = 10;
   this.photoThumbViewer1.Name = "photoThumbViewer1";
   this.photoThumbViewer1.OverideImageSize = false;
   this.photoThumbViewer1.ScrollbarVisible = true;
   this.photoThumbViewer1.ShowDetails = true;
   this.photoThumbViewer1.ShowInfoIcons = true;
   this.photoThumbViewer1.SingleSelection = false;
   this.photoThumbViewer1.ThumbnailTextInfoDisplayType = MyPhotoIndex.Controls.ThumbnailTextInfo.Top;
   this.photoThumbViewer1.UseCheckBoxes = false;
   this.photoThumbViewer1.UseSelection = true;
   this.photoThumbViewer1.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
   // 
   // toolStripLabel2
   // 
   this.toolStripLabel2.AccessibleDescription = ((string)(resources.GetObject("toolStripLabel2.AccessibleDescription")));
   this.toolStripLabel2.AccessibleName = ((string)(resources.GetObject("toolStripLabel2.AccessibleName")));
   resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
   this.toolStripLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripLabel2.BackgroundImage")));
   this.toolStripLabel2.Name = "toolStripLabel2";
   // 
   // toolStripLabel3
   // 
   this.toolStripLabel3.AccessibleDescription = ((string)(resources.GetObject("toolStripLabel3.AccessibleDescription")));
   this.toolStripLabel3.AccessibleName = ((string)(resources.GetObject("toolStripLabel3.AccessibleName")));
   this.toolStripLabel3.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
   this.toolStripLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripLabel3.BackgroundImage")));
   this.toolStripLabel3.Name = "toolStripLabel3";
   this.toolStripLabel3.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // sortOrderToolStripButton
   // 
   this.sortOrderToolStripButton.AccessibleDescription = ((string)(resources.GetObject("sortOrderToolStripButton.AccessibleDescription")));
   this.sortOrderToolStripButton.AccessibleName = ((string)(resources.GetObject("sortOrderToolStripButton.AccessibleName")));
   this.sortOrderToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.sortOrderToolStripButton, "sortOrderToolStripButton");
   this.sortOrderToolStripButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sortOrderToolStripButton.BackgroundImage")));
   this.sortOrderToolStripButton.CheckOnClick = true;
   this.sortOrderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.sortOrderToolStripButton.Image = global::MyPhotoIndex.Properties.Resources.sort_descending;
   this.sortOrderToolStripButton.Name = "sortOrderToolStripButton";
   this.sortOrderToolStripButton.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // SortToolStripComboBox
   // 
   this.SortToolStripComboBox.AccessibleDescription = ((string)(resources.GetObject("SortToolStripComboBox.AccessibleDescription")));
   this.SortToolStripComboBox.AccessibleName = ((string)(resources.GetObject("SortToolStripComboBox.AccessibleName")));
   this.SortToolStripComboBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.SortToolStripComboBox, "SortToolStripComboBox");
   this.SortToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
   this.SortToolStripComboBox.DropDownWidth = 150;
   this.SortToolStripComboBox.Name = "SortToolStripComboBox";
   this.SortToolStripComboBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // SortToolStripLabel
   // 
   this.SortToolStripLabel.AccessibleDescription = ((string)(resources.GetObject("SortToolStripLabel.AccessibleDescription")));
   this.SortToolStripLabel.AccessibleName = ((string)(resources.GetObject("SortToolStripLabel.AccessibleName")));
   this.SortToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.SortToolStripLabel, "SortToolStripLabel");
   this.SortToolStripLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SortToolStripLabel.BackgroundImage")));
   this.SortToolStripLabel.Name = "SortToolStripLabel";
   this.SortToolStripLabel.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // toolStripSeparator23
   // 
   this.toolStripSeparator23.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator23.AccessibleDescription")));
   this.toolStripSeparator23.AccessibleName = ((string)(resources.GetObject("toolStripSeparator23.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator23, "toolStripSeparator23");
   this.toolStripSeparator23.Name = "toolStripSeparator23";
   // 
   // toolStripSearchButton
   // 
   this.toolStripSearchButton.AccessibleDescription = ((string)(resources.GetObject("toolStripSearchButton.AccessibleDescription")));
   this.toolStripSearchButton.AccessibleName = ((string)(resources.GetObject("toolStripSearchButton.AccessibleName")));
   this.toolStripSearchButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.toolStripSearchButton, "toolStripSearchButton");
   this.toolStripSearchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripSearchButton.BackgroundImage")));
   this.toolStripSearchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
   this.toolStripSearchButton.Image = global::MyPhotoIndex.Properties.Resources.search_button;
   this.toolStripSearchButton.Margin = new System.Windows.Forms.Padding(0, 1, 20, 2);
   this.toolStripSearchButton.Name = "toolStripSearchButton";
   // 
   // toolStripSearchBox
   // 
   this.toolStripSearchBox.AccessibleDescription = ((string)(resources.GetObject("toolStripSearchBox.AccessibleDescription")));
   this.toolStripSearchBox.AccessibleName = ((string)(resources.GetObject("toolStripSearchBox.AccessibleName")));
   this.toolStripSearchBox.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.toolStripSearchBox, "toolStripSearchBox");
   this.toolStripSearchBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripSearchBox.BackgroundImage")));
   this.toolStripSearchBox.Name = "toolStripSearchBox";
   this.toolStripSearchBox.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // toolStripLabel1
   // 
   this.toolStripLabel1.AccessibleDescription = ((string)(resources.GetObject("toolStripLabel1.AccessibleDescription")));
   this.toolStripLabel1.AccessibleName = ((string)(resources.GetObject("toolStripLabel1.AccessibleName")));
   this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
   this.toolStripLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.BackgroundImage")));
   this.toolStripLabel1.Name = "toolStripLabel1";
   this.toolStripLabel1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
   // 
   // menuStrip1
   // 
   this.menuStrip1.AccessibleDescription = ((string)(resources.GetObject("menuStrip1.AccessibleDescription")));
   this.menuStrip1.AccessibleName = ((string)(resources.GetObject("menuStrip1.AccessibleName")));
   resources.ApplyResources(this.menuStrip1, "menuStrip1");
   this.menuStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip1.BackgroundImage")));
   this.menuStrip1.Font = ((System.Drawing.Font)(resources.GetObject("menuStrip1.Font")));
   this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.photoToolStripMenuItem,
            this.helpToolStripMenuItem});
   this.menuStrip1.Name = "menuStrip1";
   this.menuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuStrip1_Paint);
   // 
   // fileToolStripMenuItem
   // 
   this.fileToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("fileToolStripMenuItem.AccessibleDescription")));
   this.fileToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("fileToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
   this.fileToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileToolStripMenuItem.BackgroundImage")));
   this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.importExportToolStripMenuItem,
            this.toolStripSeparator4,
            this.printToolStripMenuItem,
            this.toolStripSeparator12,
            this.exitToolStripMenuItem});
   this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
   this.fileToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("fileToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // openToolStripMenuItem
   // 
   this.openToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("openToolStripMenuItem.AccessibleDescription")));
   this.openToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("openToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
   this.openToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.BackgroundImage")));
   this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
   this.openToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.open;
   this.openToolStripMenuItem.Name = "openToolStripMenuItem";
   this.openToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("openToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripMenuItem1
   // 
   this.toolStripMenuItem1.AccessibleDescription = ((string)(resources.GetObject("toolStripMenuItem1.AccessibleDescription")));
   this.toolStripMenuItem1.AccessibleName = ((string)(resources.GetObject("toolStripMenuItem1.AccessibleName")));
   resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
   this.toolStripMenuItem1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripMenuItem1.BackgroundImage")));
   this.toolStripMenuItem1.Name = "toolStripMenuItem1";
   this.toolStripMenuItem1.ShortcutKeyDisplayString = ((string)(resources.GetObject("toolStripMenuItem1.ShortcutKeyDisplayString")));
   this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
   // 
   // toolStripSeparator2
   // 
   this.toolStripSeparator2.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator2.AccessibleDescription")));
   this.toolStripSeparator2.AccessibleName = ((string)(resources.GetObject("toolStripSeparator2.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
   this.toolStripSeparator2.Name = "toolStripSeparator2";
   // 
   // saveAsToolStripMenuItem
   // 
   this.saveAsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("saveAsToolStripMenuItem.AccessibleDescription")));
   this.saveAsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("saveAsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
   this.saveAsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("saveAsToolStripMenuItem.BackgroundImage")));
   this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
   this.saveAsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("saveAsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator3
   // 
   this.toolStripSeparator3.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator3.AccessibleDescription")));
   this.toolStripSeparator3.AccessibleName = ((string)(resources.GetObject("toolStripSeparator3.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
   this.toolStripSeparator3.Name = "toolStripSeparator3";
   // 
   // importExportToolStripMenuItem
   // 
   this.importExportToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("importExportToolStripMenuItem.AccessibleDescription")));
   this.importExportToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("importExportToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.importExportToolStripMenuItem, "importExportToolStripMenuItem");
   this.importExportToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("importExportToolStripMenuItem.BackgroundImage")));
   this.importExportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportImagesAndTagsMenuItem,
            this.ImportImagesAndTags});
   this.importExportToolStripMenuItem.Name = "importExportToolStripMenuItem";
   this.importExportToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("importExportToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // ExportImagesAndTagsMenuItem
   // 
   this.ExportImagesAndTagsMenuItem.AccessibleDescription = ((string)(resources.GetObject("ExportImagesAndTagsMenuItem.AccessibleDescription")));
   this.ExportImagesAndTagsMenuItem.AccessibleName = ((string)(resources.GetObject("ExportImagesAndTagsMenuItem.AccessibleName")));
   resources.ApplyResources(this.ExportImagesAndTagsMenuItem, "ExportImagesAndTagsMenuItem");
   this.ExportImagesAndTagsMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ExportImagesAndTagsMenuItem.BackgroundImage")));
   this.ExportImagesAndTagsMenuItem.Name = "ExportImagesAndTagsMenuItem";
   this.ExportImagesAndTagsMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ExportImagesAndTagsMenuItem.ShortcutKeyDisplayString")));
   // 
   // ImportImagesAndTags
   // 
   this.ImportImagesAndTags.AccessibleDescription = ((string)(resources.GetObject("ImportImagesAndTags.AccessibleDescription")));
   this.ImportImagesAndTags.AccessibleName = ((string)(resources.GetObject("ImportImagesAndTags.AccessibleName")));
   resources.ApplyResources(this.ImportImagesAndTags, "ImportImagesAndTags");
   this.ImportImagesAndTags.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImportImagesAndTags.BackgroundImage")));
   this.ImportImagesAndTags.Name = "ImportImagesAndTags";
   this.ImportImagesAndTags.ShortcutKeyDisplayString = ((string)(resources.GetObject("ImportImagesAndTags.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator4
   // 
   this.toolStripSeparator4.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator4.AccessibleDescription")));
   this.toolStripSeparator4.AccessibleName = ((string)(resources.GetObject("toolStripSeparator4.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
   this.toolStripSeparator4.Name = "toolStripSeparator4";
   // 
   // printToolStripMenuItem
   // 
   this.printToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("printToolStripMenuItem.AccessibleDescription")));
   this.printToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("printToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
   this.printToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.BackgroundImage")));
   this.printToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Print;
   this.printToolStripMenuItem.Name = "printToolStripMenuItem";
   this.printToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("printToolStripMenuItem.ShortcutKeyDisplayString")));
   this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
   // 
   // toolStripSeparator12
   // 
   this.toolStripSeparator12.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator12.AccessibleDescription")));
   this.toolStripSeparator12.AccessibleName = ((string)(resources.GetObject("toolStripSeparator12.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
   this.toolStripSeparator12.Name = "toolStripSeparator12";
   // 
   // exitToolStripMenuItem
   // 
   this.exitToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("exitToolStripMenuItem.AccessibleDescription")));
   this.exitToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("exitToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
   this.exitToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("exitToolStripMenuItem.BackgroundImage")));
   this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
   this.exitToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("exitToolStripMenuItem.ShortcutKeyDisplayString")));
   this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
   // 
   // editToolStripMenuItem
   // 
   this.editToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("editToolStripMenuItem.AccessibleDescription")));
   this.editToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("editToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
   this.editToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editToolStripMenuItem.BackgroundImage")));
   this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator5,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator6,
            this.Edit_Delete_MenuItem,
            this.toolStripSeparator20,
            this.selectAllToolStripMenuItem,
            this.invertSelectionToolStripMenuItem,
            this.stickySelectionModeToolStripMenuItem});
   this.editToolStripMenuItem.Name = "editToolStripMenuItem";
   this.editToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("editToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator5
   // 
   this.toolStripSeparator5.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator5.AccessibleDescription")));
   this.toolStripSeparator5.AccessibleName = ((string)(resources.GetObject("toolStripSeparator5.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
   this.toolStripSeparator5.Name = "toolStripSeparator5";
   // 
   // copyToolStripMenuItem
   // 
   this.copyToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("copyToolStripMenuItem.AccessibleDescription")));
   this.copyToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("copyToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
   this.copyToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.BackgroundImage")));
   this.copyToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.copy;
   this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
   this.copyToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("copyToolStripMenuItem.ShortcutKeyDisplayString")));
   this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
   // 
   // pasteToolStripMenuItem
   // 
   this.pasteToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("pasteToolStripMenuItem.AccessibleDescription")));
   this.pasteToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("pasteToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
   this.pasteToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.BackgroundImage")));
   this.pasteToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.paste;
   this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
   this.pasteToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("pasteToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator6
   // 
   this.toolStripSeparator6.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator6.AccessibleDescription")));
   this.toolStripSeparator6.AccessibleName = ((string)(resources.GetObject("toolStripSeparator6.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
   this.toolStripSeparator6.Name = "toolStripSeparator6";
   // 
   // Edit_Delete_MenuItem
   // 
   this.Edit_Delete_MenuItem.AccessibleDescription = ((string)(resources.GetObject("Edit_Delete_MenuItem.AccessibleDescription")));
   this.Edit_Delete_MenuItem.AccessibleName = ((string)(resources.GetObject("Edit_Delete_MenuItem.AccessibleName")));
   resources.ApplyResources(this.Edit_Delete_MenuItem, "Edit_Delete_MenuItem");
   this.Edit_Delete_MenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Edit_Delete_MenuItem.BackgroundImage")));
   this.Edit_Delete_MenuItem.Image = global::MyPhotoIndex.Properties.Resources.Delete;
   this.Edit_Delete_MenuItem.Name = "Edit_Delete_MenuItem";
   this.Edit_Delete_MenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("Edit_Delete_MenuItem.ShortcutKeyDisplayString")));
   this.Edit_Delete_MenuItem.Click += new System.EventHandler(this.Edit_Delete_MenuItem_Click);
   // 
   // toolStripSeparator20
   // 
   this.toolStripSeparator20.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator20.AccessibleDescription")));
   this.toolStripSeparator20.AccessibleName = ((string)(resources.GetObject("toolStripSeparator20.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
   this.toolStripSeparator20.Name = "toolStripSeparator20";
   // 
   // selectAllToolStripMenuItem
   // 
   this.selectAllToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("selectAllToolStripMenuItem.AccessibleDescription")));
   this.selectAllToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("selectAllToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
   this.selectAllToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectAllToolStripMenuItem.BackgroundImage")));
   this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
   this.selectAllToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("selectAllToolStripMenuItem.ShortcutKeyDisplayString")));
   this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
   // 
   // invertSelectionToolStripMenuItem
   // 
   this.invertSelectionToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("invertSelectionToolStripMenuItem.AccessibleDescription")));
   this.invertSelectionToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("invertSelectionToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.invertSelectionToolStripMenuItem, "invertSelectionToolStripMenuItem");
   this.invertSelectionToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("invertSelectionToolStripMenuItem.BackgroundImage")));
   this.invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
   this.invertSelectionToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("invertSelectionToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // stickySelectionModeToolStripMenuItem
   // 
   this.stickySelectionModeToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("stickySelectionModeToolStripMenuItem.AccessibleDescription")));
   this.stickySelectionModeToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("stickySelectionModeToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.stickySelectionModeToolStripMenuItem, "stickySelectionModeToolStripMenuItem");
   this.stickySelectionModeToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("stickySelectionModeToolStripMenuItem.BackgroundImage")));
   this.stickySelectionModeToolStripMenuItem.CheckOnClick = true;
   this.stickySelectionModeToolStripMenuItem.Name = "stickySelectionModeToolStripMenuItem";
   this.stickySelectionModeToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("stickySelectionModeToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // viewToolStripMenuItem
   // 
   this.viewToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("viewToolStripMenuItem.AccessibleDescription")));
   this.viewToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("viewToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
   this.viewToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("viewToolStripMenuItem.BackgroundImage")));
   this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullScreenToolStripMenuItem});
   this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
   this.viewToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("viewToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // fullScreenToolStripMenuItem
   // 
   this.fullScreenToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("fullScreenToolStripMenuItem.AccessibleDescription")));
   this.fullScreenToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("fullScreenToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.fullScreenToolStripMenuItem, "fullScreenToolStripMenuItem");
   this.fullScreenToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fullScreenToolStripMenuItem.BackgroundImage")));
   this.fullScreenToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.fullScreen;
   this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
   this.fullScreenToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("fullScreenToolStripMenuItem.ShortcutKeyDisplayString")));
   this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
   // 
   // toolsToolStripMenuItem
   // 
   this.toolsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("toolsToolStripMenuItem.AccessibleDescription")));
   this.toolsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("toolsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
   this.toolsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolsToolStripMenuItem.BackgroundImage")));
   this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.customizeToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.pluginsToolStripMenuItem});
   this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
   this.toolsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("toolsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // customizeToolStripMenuItem
   // 
   this.customizeToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("customizeToolStripMenuItem.AccessibleDescription")));
   this.customizeToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("customizeToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.customizeToolStripMenuItem, "customizeToolStripMenuItem");
   this.customizeToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customizeToolStripMenuItem.BackgroundImage")));
   this.customizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fromDiskToolStripMenuItem,
            this.fromCameraToolStripMenuItem});
   this.customizeToolStripMenuItem.Name = "customizeToolStripMenuItem";
   this.customizeToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("customizeToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // fromDiskToolStripMenuItem
   // 
   this.fromDiskToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("fromDiskToolStripMenuItem.AccessibleDescription")));
   this.fromDiskToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("fromDiskToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.fromDiskToolStripMenuItem, "fromDiskToolStripMenuItem");
   this.fromDiskToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fromDiskToolStripMenuItem.BackgroundImage")));
   this.fromDiskToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.ImportFromDisk;
   this.fromDiskToolStripMenuItem.Name = "fromDiskToolStripMenuItem";
   this.fromDiskToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("fromDiskToolStripMenuItem.ShortcutKeyDisplayString")));
   this.fromDiskToolStripMenuItem.Click += new System.EventHandler(this.fromDiskToolStripMenuItem_Click);
   // 
   // fromCameraToolStripMenuItem
   // 
   this.fromCameraToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("fromCameraToolStripMenuItem.AccessibleDescription")));
   this.fromCameraToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("fromCameraToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.fromCameraToolStripMenuItem, "fromCameraToolStripMenuItem");
   this.fromCameraToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fromCameraToolStripMenuItem.BackgroundImage")));
   this.fromCameraToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.ImportFromCamera;
   this.fromCameraToolStripMenuItem.Name = "fromCameraToolStripMenuItem";
   this.fromCameraToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("fromCameraToolStripMenuItem.ShortcutKeyDisplayString")));
   this.fromCameraToolStripMenuItem.Click += new System.EventHandler(this.fromCameraToolStripMenuItem_Click);
   // 
   // optionsToolStripMenuItem
   // 
   this.optionsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("optionsToolStripMenuItem.AccessibleDescription")));
   this.optionsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("optionsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
   this.optionsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.BackgroundImage")));
   this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.applicationSettingsToolStripMenuItem});
   this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
   this.optionsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("optionsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // languageToolStripMenuItem
   // 
   this.languageToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("languageToolStripMenuItem.AccessibleDescription")));
   this.languageToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("languageToolStripMenuItem.AccessibleName")));
   this.languageToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
   this.languageToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("languageToolStripMenuItem.BackgroundImage")));
   this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLangEnglish,
            this.mnuLangHebrew,
            this.lithuanianToolStripMenuItem});
   this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
   this.languageToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("languageToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // mnuLangEnglish
   // 
   this.mnuLangEnglish.AccessibleDescription = ((string)(resources.GetObject("mnuLangEnglish.AccessibleDescription")));
   this.mnuLangEnglish.AccessibleName = ((string)(resources.GetObject("mnuLangEnglish.AccessibleName")));
   this.mnuLangEnglish.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.mnuLangEnglish, "mnuLangEnglish");
   this.mnuLangEnglish.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mnuLangEnglish.BackgroundImage")));
   this.mnuLangEnglish.Name = "mnuLangEnglish";
   this.mnuLangEnglish.ShortcutKeyDisplayString = ((string)(resources.GetObject("mnuLangEnglish.ShortcutKeyDisplayString")));
   this.mnuLangEnglish.Click += new System.EventHandler(this.mnuLangEnglish_Click);
   // 
   // mnuLangHebrew
   // 
   this.mnuLangHebrew.AccessibleDescription = ((string)(resources.GetObject("mnuLangHebrew.AccessibleDescription")));
   this.mnuLangHebrew.AccessibleName = ((string)(resources.GetObject("mnuLangHebrew.AccessibleName")));
   this.mnuLangHebrew.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
   resources.ApplyResources(this.mnuLangHebrew, "mnuLangHebrew");
   this.mnuLangHebrew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mnuLangHebrew.BackgroundImage")));
   this.mnuLangHebrew.Name = "mnuLangHebrew";
   this.mnuLangHebrew.ShortcutKeyDisplayString = ((string)(resources.GetObject("mnuLangHebrew.ShortcutKeyDisplayString")));
   this.mnuLangHebrew.Click += new System.EventHandler(this.mnuLangHebrew_Click);
   // 
   // lithuanianToolStripMenuItem
   // 
   this.lithuanianToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("lithuanianToolStripMenuItem.AccessibleDescription")));
   this.lithuanianToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("lithuanianToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.lithuanianToolStripMenuItem, "lithuanianToolStripMenuItem");
   this.lithuanianToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lithuanianToolStripMenuItem.BackgroundImage")));
   this.lithuanianToolStripMenuItem.Name = "lithuanianToolStripMenuItem";
   this.lithuanianToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("lithuanianToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // applicationSettingsToolStripMenuItem
   // 
   this.applicationSettingsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("applicationSettingsToolStripMenuItem.AccessibleDescription")));
   this.applicationSettingsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("applicationSettingsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.applicationSettingsToolStripMenuItem, "applicationSettingsToolStripMenuItem");
   this.applicationSettingsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("applicationSettingsToolStripMenuItem.BackgroundImage")));
   this.applicationSettingsToolStripMenuItem.Name = "applicationSettingsToolStripMenuItem";
   this.applicationSettingsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("applicationSettingsToolStripMenuItem.ShortcutKeyDisplayString")));
   this.applicationSettingsToolStripMenuItem.Click += new System.EventHandler(this.applicationSettingsToolStripMenuItem_Click);
   // 
   // pluginsToolStripMenuItem
   // 
   this.pluginsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("pluginsToolStripMenuItem.AccessibleDescription")));
   this.pluginsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("pluginsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.pluginsToolStripMenuItem, "pluginsToolStripMenuItem");
   this.pluginsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pluginsToolStripMenuItem.BackgroundImage")));
   this.pluginsToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.plugins;
   this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
   this.pluginsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("pluginsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // photoToolStripMenuItem
   // 
   this.photoToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("photoToolStripMenuItem.AccessibleDescription")));
   this.photoToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("photoToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.photoToolStripMenuItem, "photoToolStripMenuItem");
   this.photoToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("photoToolStripMenuItem.BackgroundImage")));
   this.photoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.photo_Rotate_RightMenuItem,
            this.photo_Rotate_LeftMenuItem,
            this.toolStripSeparator21,
            this.Tools_PrivacyToolStripMenuItem,
            this.toolStripSeparator22,
            this.photo_ShareMenuItem,
            this.toolStripSeparator24,
            this.findImagesToolStripMenuItem});
   this.photoToolStripMenuItem.Name = "photoToolStripMenuItem";
   this.photoToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("photoToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // photo_Rotate_RightMenuItem
   // 
   this.photo_Rotate_RightMenuItem.AccessibleDescription = ((string)(resources.GetObject("photo_Rotate_RightMenuItem.AccessibleDescription")));
   this.photo_Rotate_RightMenuItem.AccessibleName = ((string)(resources.GetObject("photo_Rotate_RightMenuItem.AccessibleName")));
   resources.ApplyResources(this.photo_Rotate_RightMenuItem, "photo_Rotate_RightMenuItem");
   this.photo_Rotate_RightMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("photo_Rotate_RightMenuItem.BackgroundImage")));
   this.photo_Rotate_RightMenuItem.Image = global::MyPhotoIndex.Properties.Resources.rcmenuRotateRight90;
   this.photo_Rotate_RightMenuItem.Name = "photo_Rotate_RightMenuItem";
   this.photo_Rotate_RightMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("photo_Rotate_RightMenuItem.ShortcutKeyDisplayString")));
   // 
   // photo_Rotate_LeftMenuItem
   // 
   this.photo_Rotate_LeftMenuItem.AccessibleDescription = ((string)(resources.GetObject("photo_Rotate_LeftMenuItem.AccessibleDescription")));
   this.photo_Rotate_LeftMenuItem.AccessibleName = ((string)(resources.GetObject("photo_Rotate_LeftMenuItem.AccessibleName")));
   resources.ApplyResources(this.photo_Rotate_LeftMenuItem, "photo_Rotate_LeftMenuItem");
   this.photo_Rotate_LeftMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("photo_Rotate_LeftMenuItem.BackgroundImage")));
   this.photo_Rotate_LeftMenuItem.Image = global::MyPhotoIndex.Properties.Resources.rcmenuRotateLeft90;
   this.photo_Rotate_LeftMenuItem.Name = "photo_Rotate_LeftMenuItem";
   this.photo_Rotate_LeftMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("photo_Rotate_LeftMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator21
   // 
   this.toolStripSeparator21.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator21.AccessibleDescription")));
   this.toolStripSeparator21.AccessibleName = ((string)(resources.GetObject("toolStripSeparator21.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
   this.toolStripSeparator21.Name = "toolStripSeparator21";
   // 
   // Tools_PrivacyToolStripMenuItem
   // 
   this.Tools_PrivacyToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("Tools_PrivacyToolStripMenuItem.AccessibleDescription")));
   this.Tools_PrivacyToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("Tools_PrivacyToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.Tools_PrivacyToolStripMenuItem, "Tools_PrivacyToolStripMenuItem");
   this.Tools_PrivacyToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Tools_PrivacyToolStripMenuItem.BackgroundImage")));
   this.Tools_PrivacyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearCachedPasswordsToolStripMenuItem});
   this.Tools_PrivacyToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Decrypt;
   this.Tools_PrivacyToolStripMenuItem.Name = "Tools_PrivacyToolStripMenuItem";
   this.Tools_PrivacyToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("Tools_PrivacyToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // ClearCachedPasswordsToolStripMenuItem
   // 
   this.ClearCachedPasswordsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("ClearCachedPasswordsToolStripMenuItem.AccessibleDescription")));
   this.ClearCachedPasswordsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("ClearCachedPasswordsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.ClearCachedPasswordsToolStripMenuItem, "ClearCachedPasswordsToolStripMenuItem");
   this.ClearCachedPasswordsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ClearCachedPasswordsToolStripMenuItem.BackgroundImage")));
   this.ClearCachedPasswordsToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.ClearCachedPasswords;
   this.ClearCachedPasswordsToolStripMenuItem.Name = "ClearCachedPasswordsToolStripMenuItem";
   this.ClearCachedPasswordsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ClearCachedPasswordsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator22
   // 
   this.toolStripSeparator22.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator22.AccessibleDescription")));
   this.toolStripSeparator22.AccessibleName = ((string)(resources.GetObject("toolStripSeparator22.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator22, "toolStripSeparator22");
   this.toolStripSeparator22.Name = "toolStripSeparator22";
   // 
   // photo_ShareMenuItem
   // 
   this.photo_ShareMenuItem.AccessibleDescription = ((string)(resources.GetObject("photo_ShareMenuItem.AccessibleDescription")));
   this.photo_ShareMenuItem.AccessibleName = ((string)(resources.GetObject("photo_ShareMenuItem.AccessibleName")));
   resources.ApplyResources(this.photo_ShareMenuItem, "photo_ShareMenuItem");
   this.photo_ShareMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("photo_ShareMenuItem.BackgroundImage")));
   this.photo_ShareMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Share1;
   this.photo_ShareMenuItem.Name = "photo_ShareMenuItem";
   this.photo_ShareMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("photo_ShareMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator24
   // 
   this.toolStripSeparator24.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator24.AccessibleDescription")));
   this.toolStripSeparator24.AccessibleName = ((string)(resources.GetObject("toolStripSeparator24.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator24, "toolStripSeparator24");
   this.toolStripSeparator24.Name = "toolStripSeparator24";
   // 
   // findImagesToolStripMenuItem
   // 
   this.findImagesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("findImagesToolStripMenuItem.AccessibleDescription")));
   this.findImagesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("findImagesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.findImagesToolStripMenuItem, "findImagesToolStripMenuItem");
   this.findImagesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("findImagesToolStripMenuItem.BackgroundImage")));
   this.findImagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedQueryToolStripMenuItem,
            this.savedQueriesToolStripMenuItem});
   this.findImagesToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.findImages;
   this.findImagesToolStripMenuItem.Name = "findImagesToolStripMenuItem";
   this.findImagesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("findImagesToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // advancedQueryToolStripMenuItem
   // 
   this.advancedQueryToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("advancedQueryToolStripMenuItem.AccessibleDescription")));
   this.advancedQueryToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("advancedQueryToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.advancedQueryToolStripMenuItem, "advancedQueryToolStripMenuItem");
   this.advancedQueryToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("advancedQueryToolStripMenuItem.BackgroundImage")));
   this.advancedQueryToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.advancedQuery;
   this.advancedQueryToolStripMenuItem.Name = "advancedQueryToolStripMenuItem";
   this.advancedQueryToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("advancedQueryToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // savedQueriesToolStripMenuItem
   // 
   this.savedQueriesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("savedQueriesToolStripMenuItem.AccessibleDescription")));
   this.savedQueriesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("savedQueriesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.savedQueriesToolStripMenuItem, "savedQueriesToolStripMenuItem");
   this.savedQueriesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("savedQueriesToolStripMenuItem.BackgroundImage")));
   this.savedQueriesToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.savedQueries;
   this.savedQueriesToolStripMenuItem.Name = "savedQueriesToolStripMenuItem";
   this.savedQueriesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("savedQueriesToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // helpToolStripMenuItem
   // 
   this.helpToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("helpToolStripMenuItem.AccessibleDescription")));
   this.helpToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("helpToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
   this.helpToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("helpToolStripMenuItem.BackgroundImage")));
   this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GoToHomePageToolStripMenuItem,
            this.GotoForumsToolStripMenuItem,
            this.onlineHelpToolStripMenuItem,
            this.toolStripSeparator7,
            this.checkForUpdatesToolStripMenuItem,
            this.toolStripSeparator25,
            this.aboutToolStripMenuItem});
   this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
   this.helpToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("helpToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // GoToHomePageToolStripMenuItem
   // 
   this.GoToHomePageToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("GoToHomePageToolStripMenuItem.AccessibleDescription")));
   this.GoToHomePageToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("GoToHomePageToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.GoToHomePageToolStripMenuItem, "GoToHomePageToolStripMenuItem");
   this.GoToHomePageToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GoToHomePageToolStripMenuItem.BackgroundImage")));
   this.GoToHomePageToolStripMenuItem.ForeColor = System.Drawing.Color.Blue;
   this.GoToHomePageToolStripMenuItem.Name = "GoToHomePageToolStripMenuItem";
   this.GoToHomePageToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("GoToHomePageToolStripMenuItem.ShortcutKeyDisplayString")));
   this.GoToHomePageToolStripMenuItem.Click += new System.EventHandler(this.GoToHomePageToolStripMenuItem_Click);
   // 
   // GotoForumsToolStripMenuItem
   // 
   this.GotoForumsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("GotoForumsToolStripMenuItem.AccessibleDescription")));
   this.GotoForumsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("GotoForumsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.GotoForumsToolStripMenuItem, "GotoForumsToolStripMenuItem");
   this.GotoForumsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("GotoForumsToolStripMenuItem.BackgroundImage")));
   this.GotoForumsToolStripMenuItem.ForeColor = System.Drawing.Color.Blue;
   this.GotoForumsToolStripMenuItem.Name = "GotoForumsToolStripMenuItem";
   this.GotoForumsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("GotoForumsToolStripMenuItem.ShortcutKeyDisplayString")));
   this.GotoForumsToolStripMenuItem.Click += new System.EventHandler(this.GotoForumsToolStripMenuItem_Click);
   // 
   // onlineHelpToolStripMenuItem
   // 
   this.onlineHelpToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("onlineHelpToolStripMenuItem.AccessibleDescription")));
   this.onlineHelpToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("onlineHelpToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.onlineHelpToolStripMenuItem, "onlineHelpToolStripMenuItem");
   this.onlineHelpToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("onlineHelpToolStripMenuItem.BackgroundImage")));
   this.onlineHelpToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
   this.onlineHelpToolStripMenuItem.ForeColor = System.Drawing.Color.Blue;
   this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
   this.onlineHelpToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("onlineHelpToolStripMenuItem.ShortcutKeyDisplayString")));
   this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.onlineHelpToolStripMenuItem_Click);
   // 
   // toolStripSeparator7
   // 
   this.toolStripSeparator7.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator7.AccessibleDescription")));
   this.toolStripSeparator7.AccessibleName = ((string)(resources.GetObject("toolStripSeparator7.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
   this.toolStripSeparator7.Name = "toolStripSeparator7";
   // 
   // checkForUpdatesToolStripMenuItem
   // 
   this.checkForUpdatesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("checkForUpdatesToolStripMenuItem.AccessibleDescription")));
   this.checkForUpdatesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("checkForUpdatesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.checkForUpdatesToolStripMenuItem, "checkForUpdatesToolStripMenuItem");
   this.checkForUpdatesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkForUpdatesToolStripMenuItem.BackgroundImage")));
   this.checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
   this.checkForUpdatesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("checkForUpdatesToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator25
   // 
   this.toolStripSeparator25.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator25.AccessibleDescription")));
   this.toolStripSeparator25.AccessibleName = ((string)(resources.GetObject("toolStripSeparator25.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator25, "toolStripSeparator25");
   this.toolStripSeparator25.Name = "toolStripSeparator25";
   // 
   // aboutToolStripMenuItem
   // 
   this.aboutToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("aboutToolStripMenuItem.AccessibleDescription")));
   this.aboutToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("aboutToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
   this.aboutToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aboutToolStripMenuItem.BackgroundImage")));
   this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
   this.aboutToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("aboutToolStripMenuItem.ShortcutKeyDisplayString")));
   this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
   // 
   // BottomToolStripPanel
   // 
   this.BottomToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("BottomToolStripPanel.AccessibleDescription")));
   this.BottomToolStripPanel.AccessibleName = ((string)(resources.GetObject("BottomToolStripPanel.AccessibleName")));
   resources.ApplyResources(this.BottomToolStripPanel, "BottomToolStripPanel");
   this.BottomToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BottomToolStripPanel.BackgroundImage")));
   this.BottomToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("BottomToolStripPanel.Font")));
   this.BottomToolStripPanel.Name = "BottomToolStripPanel";
   this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
   this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
   // 
   // TopToolStripPanel
   // 
   this.TopToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("TopToolStripPanel.AccessibleDescription")));
   this.TopToolStripPanel.AccessibleName = ((string)(resources.GetObject("TopToolStripPanel.AccessibleName")));
   resources.ApplyResources(this.TopToolStripPanel, "TopToolStripPanel");
   this.TopToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TopToolStripPanel.BackgroundImage")));
   this.TopToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("TopToolStripPanel.Font")));
   this.TopToolStripPanel.Name = "TopToolStripPanel";
   this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
   this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
   // 
   // RightToolStripPanel
   // 
   this.RightToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("RightToolStripPanel.AccessibleDescription")));
   this.RightToolStripPanel.AccessibleName = ((string)(resources.GetObject("RightToolStripPanel.AccessibleName")));
   resources.ApplyResources(this.RightToolStripPanel, "RightToolStripPanel");
   this.RightToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RightToolStripPanel.BackgroundImage")));
   this.RightToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("RightToolStripPanel.Font")));
   this.RightToolStripPanel.Name = "RightToolStripPanel";
   this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
   this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
   // 
   // LeftToolStripPanel
   // 
   this.LeftToolStripPanel.AccessibleDescription = ((string)(resources.GetObject("LeftToolStripPanel.AccessibleDescription")));
   this.LeftToolStripPanel.AccessibleName = ((string)(resources.GetObject("LeftToolStripPanel.AccessibleName")));
   resources.ApplyResources(this.LeftToolStripPanel, "LeftToolStripPanel");
   this.LeftToolStripPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LeftToolStripPanel.BackgroundImage")));
   this.LeftToolStripPanel.Font = ((System.Drawing.Font)(resources.GetObject("LeftToolStripPanel.Font")));
   this.LeftToolStripPanel.Name = "LeftToolStripPanel";
   this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
   this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
   // 
   // ContentPanel
   // 
   this.ContentPanel.AccessibleDescription = ((string)(resources.GetObject("ContentPanel.AccessibleDescription")));
   this.ContentPanel.AccessibleName = ((string)(resources.GetObject("ContentPanel.AccessibleName")));
   resources.ApplyResources(this.ContentPanel, "ContentPanel");
   this.ContentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ContentPanel.BackgroundImage")));
   this.ContentPanel.Font = ((System.Drawing.Font)(resources.GetObject("ContentPanel.Font")));
   // 
   // imageContextMenu
   // 
   this.imageContextMenu.AccessibleDescription = ((string)(resources.GetObject("imageContextMenu.AccessibleDescription")));
   this.imageContextMenu.AccessibleName = ((string)(resources.GetObject("imageContextMenu.AccessibleName")));
   resources.ApplyResources(this.imageContextMenu, "imageContextMenu");
   this.imageContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageContextMenu.BackgroundImage")));
   this.imageContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("imageContextMenu.Font")));
   this.imageContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rcMenuCopy,
            this.DeletetoolStripMenuItem,
            this.toolStripSeparator8,
            this.rcmenuRotateRight90,
            this.rcmenuRotateLeft90,
            this.EditImageToolStripMenuItem,
            this.toolStripSeparator18,
            this.PrivacyToolStripMenuItem,
            this.toolStripSeparator9,
            this.TagToolStripMenuItem,
            this.toolStripSeparator10,
            this.ImageVersionsToolStripMenuItem,
            this.toolStripSeparator13,
            this.rcMenuPrint,
            this.shareToolStripMenuItem,
            this.SetAsWpToolStripMenuItem,
            this.OpenContainingFolderToolStripMenuItem,
            this.moveToFolderToolStripMenuItem,
            this.toolStripSeparator14,
            this.ChangeImageDataToolStripMenuItem});
   this.imageContextMenu.Name = "contextMenuStrip1";
   // 
   // rcMenuCopy
   // 
   this.rcMenuCopy.AccessibleDescription = ((string)(resources.GetObject("rcMenuCopy.AccessibleDescription")));
   this.rcMenuCopy.AccessibleName = ((string)(resources.GetObject("rcMenuCopy.AccessibleName")));
   resources.ApplyResources(this.rcMenuCopy, "rcMenuCopy");
   this.rcMenuCopy.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rcMenuCopy.BackgroundImage")));
   this.rcMenuCopy.Image = global::MyPhotoIndex.Properties.Resources.copy;
   this.rcMenuCopy.Name = "rcMenuCopy";
   this.rcMenuCopy.ShortcutKeyDisplayString = ((string)(resources.GetObject("rcMenuCopy.ShortcutKeyDisplayString")));
   this.rcMenuCopy.Click += new System.EventHandler(this.rcMenuCopy_Click);
   // 
   // DeletetoolStripMenuItem
   // 
   this.DeletetoolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("DeletetoolStripMenuItem.AccessibleDescription")));
   this.DeletetoolStripMenuItem.AccessibleName = ((string)(resources.GetObject("DeletetoolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.DeletetoolStripMenuItem, "DeletetoolStripMenuItem");
   this.DeletetoolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DeletetoolStripMenuItem.BackgroundImage")));
   this.DeletetoolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Delete;
   this.DeletetoolStripMenuItem.Name = "DeletetoolStripMenuItem";
   this.DeletetoolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("DeletetoolStripMenuItem.ShortcutKeyDisplayString")));
   this.DeletetoolStripMenuItem.Click += new System.EventHandler(this.DeletetoolStripMenuItem_Click);
   // 
   // toolStripSeparator8
   // 
   this.toolStripSeparator8.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator8.AccessibleDescription")));
   this.toolStripSeparator8.AccessibleName = ((string)(resources.GetObject("toolStripSeparator8.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
   this.toolStripSeparator8.Name = "toolStripSeparator8";
   // 
   // rcmenuRotateRight90
   // 
   this.rcmenuRotateRight90.AccessibleDescription = ((string)(resources.GetObject("rcmenuRotateRight90.AccessibleDescription")));
   this.rcmenuRotateRight90.AccessibleName = ((string)(resources.GetObject("rcmenuRotateRight90.AccessibleName")));
   resources.ApplyResources(this.rcmenuRotateRight90, "rcmenuRotateRight90");
   this.rcmenuRotateRight90.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rcmenuRotateRight90.BackgroundImage")));
   this.rcmenuRotateRight90.Image = global::MyPhotoIndex.Properties.Resources.rcmenuRotateRight90;
   this.rcmenuRotateRight90.Name = "rcmenuRotateRight90";
   this.rcmenuRotateRight90.ShortcutKeyDisplayString = ((string)(resources.GetObject("rcmenuRotateRight90.ShortcutKeyDisplayString")));
   this.rcmenuRotateRight90.Click += new System.EventHandler(this.rcmenuRotateRight90_Click);
   // 
   // rcmenuRotateLeft90
   // 
   this.rcmenuRotateLeft90.AccessibleDescription = ((string)(resources.GetObject("rcmenuRotateLeft90.AccessibleDescription")));
   this.rcmenuRotateLeft90.AccessibleName = ((string)(resources.GetObject("rcmenuRotateLeft90.AccessibleName")));
   resources.ApplyResources(this.rcmenuRotateLeft90, "rcmenuRotateLeft90");
   this.rcmenuRotateLeft90.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rcmenuRotateLeft90.BackgroundImage")));
   this.rcmenuRotateLeft90.Image = global::MyPhotoIndex.Properties.Resources.rcmenuRotateLeft90;
   this.rcmenuRotateLeft90.Name = "rcmenuRotateLeft90";
   this.rcmenuRotateLeft90.ShortcutKeyDisplayString = ((string)(resources.GetObject("rcmenuRotateLeft90.ShortcutKeyDisplayString")));
   this.rcmenuRotateLeft90.Click += new System.EventHandler(this.rcmenuRotateLeft90_Click);
   // 
   // EditImageToolStripMenuItem
   // 
   this.EditImageToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("EditImageToolStripMenuItem.AccessibleDescription")));
   this.EditImageToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("EditImageToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.EditImageToolStripMenuItem, "EditImageToolStripMenuItem");
   this.EditImageToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EditImageToolStripMenuItem.BackgroundImage")));
   this.EditImageToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.EditImage;
   this.EditImageToolStripMenuItem.Name = "EditImageToolStripMenuItem";
   this.EditImageToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("EditImageToolStripMenuItem.ShortcutKeyDisplayString")));
   this.EditImageToolStripMenuItem.Click += new System.EventHandler(this.EditImageToolStripMenuItem_Click);
   // 
   // toolStripSeparator18
   // 
   this.toolStripSeparator18.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator18.AccessibleDescription")));
   this.toolStripSeparator18.AccessibleName = ((string)(resources.GetObject("toolStripSeparator18.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
   this.toolStripSeparator18.Name = "toolStripSeparator18";
   // 
   // PrivacyToolStripMenuItem
   // 
   this.PrivacyToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("PrivacyToolStripMenuItem.AccessibleDescription")));
   this.PrivacyToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("PrivacyToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.PrivacyToolStripMenuItem, "PrivacyToolStripMenuItem");
   this.PrivacyToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PrivacyToolStripMenuItem.BackgroundImage")));
   this.PrivacyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EncryptToolStripMenuItem,
            this.DecryptToolStripMenuItem,
            this.toolStripSeparator19,
            this.UnLockToolStripMenuItem});
   this.PrivacyToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Encrypt;
   this.PrivacyToolStripMenuItem.Name = "PrivacyToolStripMenuItem";
   this.PrivacyToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("PrivacyToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // EncryptToolStripMenuItem
   // 
   this.EncryptToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("EncryptToolStripMenuItem.AccessibleDescription")));
   this.EncryptToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("EncryptToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.EncryptToolStripMenuItem, "EncryptToolStripMenuItem");
   this.EncryptToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EncryptToolStripMenuItem.BackgroundImage")));
   this.EncryptToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Encrypt;
   this.EncryptToolStripMenuItem.Name = "EncryptToolStripMenuItem";
   this.EncryptToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("EncryptToolStripMenuItem.ShortcutKeyDisplayString")));
   this.EncryptToolStripMenuItem.Click += new System.EventHandler(this.EncryptToolStripMenuItem_Click);
   // 
   // DecryptToolStripMenuItem
   // 
   this.DecryptToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("DecryptToolStripMenuItem.AccessibleDescription")));
   this.DecryptToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("DecryptToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.DecryptToolStripMenuItem, "DecryptToolStripMenuItem");
   this.DecryptToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DecryptToolStripMenuItem.BackgroundImage")));
   this.DecryptToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Decrypt;
   this.DecryptToolStripMenuItem.Name = "DecryptToolStripMenuItem";
   this.DecryptToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("DecryptToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator19
   // 
   this.toolStripSeparator19.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator19.AccessibleDescription")));
   this.toolStripSeparator19.AccessibleName = ((string)(resources.GetObject("toolStripSeparator19.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
   this.toolStripSeparator19.Name = "toolStripSeparator19";
   // 
   // UnLockToolStripMenuItem
   // 
   this.UnLockToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("UnLockToolStripMenuItem.AccessibleDescription")));
   this.UnLockToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("UnLockToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.UnLockToolStripMenuItem, "UnLockToolStripMenuItem");
   this.UnLockToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UnLockToolStripMenuItem.BackgroundImage")));
   this.UnLockToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.UnLock;
   this.UnLockToolStripMenuItem.Name = "UnLockToolStripMenuItem";
   this.UnLockToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("UnLockToolStripMenuItem.ShortcutKeyDisplayString")));
   this.UnLockToolStripMenuItem.Click += new System.EventHandler(this.UnLockToolStripMenuItem_Click);
   // 
   // toolStripSeparator9
   // 
   this.toolStripSeparator9.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator9.AccessibleDescription")));
   this.toolStripSeparator9.AccessibleName = ((string)(resources.GetObject("toolStripSeparator9.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
   this.toolStripSeparator9.Name = "toolStripSeparator9";
   // 
   // TagToolStripMenuItem
   // 
   this.TagToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("TagToolStripMenuItem.AccessibleDescription")));
   this.TagToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("TagToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.TagToolStripMenuItem, "TagToolStripMenuItem");
   this.TagToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TagToolStripMenuItem.BackgroundImage")));
   this.TagToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rcMenuRemoveTag,
            this.addTagToolStripMenuItem});
   this.TagToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Tag_16;
   this.TagToolStripMenuItem.Name = "TagToolStripMenuItem";
   this.TagToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("TagToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // rcMenuRemoveTag
   // 
   this.rcMenuRemoveTag.AccessibleDescription = ((string)(resources.GetObject("rcMenuRemoveTag.AccessibleDescription")));
   this.rcMenuRemoveTag.AccessibleName = ((string)(resources.GetObject("rcMenuRemoveTag.AccessibleName")));
   resources.ApplyResources(this.rcMenuRemoveTag, "rcMenuRemoveTag");
   this.rcMenuRemoveTag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rcMenuRemoveTag.BackgroundImage")));
   this.rcMenuRemoveTag.Image = global::MyPhotoIndex.Properties.Resources.DeleteTag;
   this.rcMenuRemoveTag.Name = "rcMenuRemoveTag";
   this.rcMenuRemoveTag.ShortcutKeyDisplayString = ((string)(resources.GetObject("rcMenuRemoveTag.ShortcutKeyDisplayString")));
   // 
   // addTagToolStripMenuItem
   // 
   this.addTagToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("addTagToolStripMenuItem.AccessibleDescription")));
   this.addTagToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("addTagToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.addTagToolStripMenuItem, "addTagToolStripMenuItem");
   this.addTagToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("addTagToolStripMenuItem.BackgroundImage")));
   this.addTagToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.AddTag;
   this.addTagToolStripMenuItem.Name = "addTagToolStripMenuItem";
   this.addTagToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("addTagToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator10
   // 
   this.toolStripSeparator10.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator10.AccessibleDescription")));
   this.toolStripSeparator10.AccessibleName = ((string)(resources.GetObject("toolStripSeparator10.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
   this.toolStripSeparator10.Name = "toolStripSeparator10";
   // 
   // ImageVersionsToolStripMenuItem
   // 
   this.ImageVersionsToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("ImageVersionsToolStripMenuItem.AccessibleDescription")));
   this.ImageVersionsToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("ImageVersionsToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.ImageVersionsToolStripMenuItem, "ImageVersionsToolStripMenuItem");
   this.ImageVersionsToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImageVersionsToolStripMenuItem.BackgroundImage")));
   this.ImageVersionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ImageVersionsShowAllToolStripMenuItem,
            this.imageVersionsSetAsPrimaryToolStripMenuItem,
            this.toolStripSeparator15,
            this.createVersionSetToolStripMenuItem,
            this.breakVersionSetToolStripMenuItem});
   this.ImageVersionsToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.branch_24;
   this.ImageVersionsToolStripMenuItem.Name = "ImageVersionsToolStripMenuItem";
   this.ImageVersionsToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ImageVersionsToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // ImageVersionsShowAllToolStripMenuItem
   // 
   this.ImageVersionsShowAllToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("ImageVersionsShowAllToolStripMenuItem.AccessibleDescription")));
   this.ImageVersionsShowAllToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("ImageVersionsShowAllToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.ImageVersionsShowAllToolStripMenuItem, "ImageVersionsShowAllToolStripMenuItem");
   this.ImageVersionsShowAllToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ImageVersionsShowAllToolStripMenuItem.BackgroundImage")));
   this.ImageVersionsShowAllToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.branch_find_24;
   this.ImageVersionsShowAllToolStripMenuItem.Name = "ImageVersionsShowAllToolStripMenuItem";
   this.ImageVersionsShowAllToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ImageVersionsShowAllToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // imageVersionsSetAsPrimaryToolStripMenuItem
   // 
   this.imageVersionsSetAsPrimaryToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("imageVersionsSetAsPrimaryToolStripMenuItem.AccessibleDescription")));
   this.imageVersionsSetAsPrimaryToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("imageVersionsSetAsPrimaryToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.imageVersionsSetAsPrimaryToolStripMenuItem, "imageVersionsSetAsPrimaryToolStripMenuItem");
   this.imageVersionsSetAsPrimaryToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageVersionsSetAsPrimaryToolStripMenuItem.BackgroundImage")));
   this.imageVersionsSetAsPrimaryToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.branch_element;
   this.imageVersionsSetAsPrimaryToolStripMenuItem.Name = "imageVersionsSetAsPrimaryToolStripMenuItem";
   this.imageVersionsSetAsPrimaryToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("imageVersionsSetAsPrimaryToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator15
   // 
   this.toolStripSeparator15.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator15.AccessibleDescription")));
   this.toolStripSeparator15.AccessibleName = ((string)(resources.GetObject("toolStripSeparator15.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
   this.toolStripSeparator15.Name = "toolStripSeparator15";
   // 
   // createVersionSetToolStripMenuItem
   // 
   this.createVersionSetToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("createVersionSetToolStripMenuItem.AccessibleDescription")));
   this.createVersionSetToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("createVersionSetToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.createVersionSetToolStripMenuItem, "createVersionSetToolStripMenuItem");
   this.createVersionSetToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("createVersionSetToolStripMenuItem.BackgroundImage")));
   this.createVersionSetToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.branch_element_new;
   this.createVersionSetToolStripMenuItem.Name = "createVersionSetToolStripMenuItem";
   this.createVersionSetToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("createVersionSetToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // breakVersionSetToolStripMenuItem
   // 
   this.breakVersionSetToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("breakVersionSetToolStripMenuItem.AccessibleDescription")));
   this.breakVersionSetToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("breakVersionSetToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.breakVersionSetToolStripMenuItem, "breakVersionSetToolStripMenuItem");
   this.breakVersionSetToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("breakVersionSetToolStripMenuItem.BackgroundImage")));
   this.breakVersionSetToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.branch_delete;
   this.breakVersionSetToolStripMenuItem.Name = "breakVersionSetToolStripMenuItem";
   this.breakVersionSetToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("breakVersionSetToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator13
   // 
   this.toolStripSeparator13.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator13.AccessibleDescription")));
   this.toolStripSeparator13.AccessibleName = ((string)(resources.GetObject("toolStripSeparator13.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
   this.toolStripSeparator13.Name = "toolStripSeparator13";
   // 
   // rcMenuPrint
   // 
   this.rcMenuPrint.AccessibleDescription = ((string)(resources.GetObject("rcMenuPrint.AccessibleDescription")));
   this.rcMenuPrint.AccessibleName = ((string)(resources.GetObject("rcMenuPrint.AccessibleName")));
   resources.ApplyResources(this.rcMenuPrint, "rcMenuPrint");
   this.rcMenuPrint.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rcMenuPrint.BackgroundImage")));
   this.rcMenuPrint.Image = global::MyPhotoIndex.Properties.Resources.Print;
   this.rcMenuPrint.Name = "rcMenuPrint";
   this.rcMenuPrint.ShortcutKeyDisplayString = ((string)(resources.GetObject("rcMenuPrint.ShortcutKeyDisplayString")));
   this.rcMenuPrint.Click += new System.EventHandler(this.rcMenuPrint_Click);
   // 
   // shareToolStripMenuItem
   // 
   this.shareToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("shareToolStripMenuItem.AccessibleDescription")));
   this.shareToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("shareToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.shareToolStripMenuItem, "shareToolStripMenuItem");
   this.shareToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("shareToolStripMenuItem.BackgroundImage")));
   this.shareToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Share1;
   this.shareToolStripMenuItem.Name = "shareToolStripMenuItem";
   this.shareToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("shareToolStripMenuItem.ShortcutKeyDisplayString")));
   this.shareToolStripMenuItem.Click += new System.EventHandler(this.shareToolStripMenuItem_Click);
   // 
   // SetAsWpToolStripMenuItem
   // 
   this.SetAsWpToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("SetAsWpToolStripMenuItem.AccessibleDescription")));
   this.SetAsWpToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("SetAsWpToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.SetAsWpToolStripMenuItem, "SetAsWpToolStripMenuItem");
   this.SetAsWpToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SetAsWpToolStripMenuItem.BackgroundImage")));
   this.SetAsWpToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.SetAsWp;
   this.SetAsWpToolStripMenuItem.Name = "SetAsWpToolStripMenuItem";
   this.SetAsWpToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("SetAsWpToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // OpenContainingFolderToolStripMenuItem
   // 
   this.OpenContainingFolderToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("OpenContainingFolderToolStripMenuItem.AccessibleDescription")));
   this.OpenContainingFolderToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("OpenContainingFolderToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.OpenContainingFolderToolStripMenuItem, "OpenContainingFolderToolStripMenuItem");
   this.OpenContainingFolderToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OpenContainingFolderToolStripMenuItem.BackgroundImage")));
   this.OpenContainingFolderToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.OpenContainingFolder;
   this.OpenContainingFolderToolStripMenuItem.Name = "OpenContainingFolderToolStripMenuItem";
   this.OpenContainingFolderToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("OpenContainingFolderToolStripMenuItem.ShortcutKeyDisplayString")));
   this.OpenContainingFolderToolStripMenuItem.Click += new System.EventHandler(this.OpenContainingFolderToolStripMenuItem_Click);
   // 
   // moveToFolderToolStripMenuItem
   // 
   this.moveToFolderToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("moveToFolderToolStripMenuItem.AccessibleDescription")));
   this.moveToFolderToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("moveToFolderToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.moveToFolderToolStripMenuItem, "moveToFolderToolStripMenuItem");
   this.moveToFolderToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("moveToFolderToolStripMenuItem.BackgroundImage")));
   this.moveToFolderToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.folder_next_32;
   this.moveToFolderToolStripMenuItem.Name = "moveToFolderToolStripMenuItem";
   this.moveToFolderToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("moveToFolderToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator14
   // 
   this.toolStripSeparator14.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator14.AccessibleDescription")));
   this.toolStripSeparator14.AccessibleName = ((string)(resources.GetObject("toolStripSeparator14.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
   this.toolStripSeparator14.Name = "toolStripSeparator14";
   // 
   // ChangeImageDataToolStripMenuItem
   // 
   this.ChangeImageDataToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("ChangeImageDataToolStripMenuItem.AccessibleDescription")));
   this.ChangeImageDataToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("ChangeImageDataToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.ChangeImageDataToolStripMenuItem, "ChangeImageDataToolStripMenuItem");
   this.ChangeImageDataToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChangeImageDataToolStripMenuItem.BackgroundImage")));
   this.ChangeImageDataToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DatesToolStripMenuItem,
            this.ChangeCommentStripMenuItem,
            this.UpdateThumbnailToolStripMenuItem,
            this.updateSourceLabelToolStripMenuItem});
   this.ChangeImageDataToolStripMenuItem.Name = "ChangeImageDataToolStripMenuItem";
   this.ChangeImageDataToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ChangeImageDataToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // DatesToolStripMenuItem
   // 
   this.DatesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("DatesToolStripMenuItem.AccessibleDescription")));
   this.DatesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("DatesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.DatesToolStripMenuItem, "DatesToolStripMenuItem");
   this.DatesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DatesToolStripMenuItem.BackgroundImage")));
   this.DatesToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.EditDates;
   this.DatesToolStripMenuItem.Name = "DatesToolStripMenuItem";
   this.DatesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("DatesToolStripMenuItem.ShortcutKeyDisplayString")));
   this.DatesToolStripMenuItem.Click += new System.EventHandler(this.DatesToolStripMenuItem_Click);
   // 
   // ChangeCommentStripMenuItem
   // 
   this.ChangeCommentStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("ChangeCommentStripMenuItem.AccessibleDescription")));
   this.ChangeCommentStripMenuItem.AccessibleName = ((string)(resources.GetObject("ChangeCommentStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.ChangeCommentStripMenuItem, "ChangeCommentStripMenuItem");
   this.ChangeCommentStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChangeCommentStripMenuItem.BackgroundImage")));
   this.ChangeCommentStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.ChangeComment;
   this.ChangeCommentStripMenuItem.Name = "ChangeCommentStripMenuItem";
   this.ChangeCommentStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("ChangeCommentStripMenuItem.ShortcutKeyDisplayString")));
   this.ChangeCommentStripMenuItem.Click += new System.EventHandler(this.ChangeCommentStripMenuItem_Click);
   // 
   // UpdateThumbnailToolStripMenuItem
   // 
   this.UpdateThumbnailToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("UpdateThumbnailToolStripMenuItem.AccessibleDescription")));
   this.UpdateThumbnailToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("UpdateThumbnailToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.UpdateThumbnailToolStripMenuItem, "UpdateThumbnailToolStripMenuItem");
   this.UpdateThumbnailToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UpdateThumbnailToolStripMenuItem.BackgroundImage")));
   this.UpdateThumbnailToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.UpdateThumbnail;
   this.UpdateThumbnailToolStripMenuItem.Name = "UpdateThumbnailToolStripMenuItem";
   this.UpdateThumbnailToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("UpdateThumbnailToolStripMenuItem.ShortcutKeyDisplayString")));
   this.UpdateThumbnailToolStripMenuItem.Click += new System.EventHandler(this.UpdateThumbnailToolStripMenuItem_Click);
   // 
   // updateSourceLabelToolStripMenuItem
   // 
   this.updateSourceLabelToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("updateSourceLabelToolStripMenuItem.AccessibleDescription")));
   this.updateSourceLabelToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("updateSourceLabelToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.updateSourceLabelToolStripMenuItem, "updateSourceLabelToolStripMenuItem");
   this.updateSourceLabelToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("updateSourceLabelToolStripMenuItem.BackgroundImage")));
   this.updateSourceLabelToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.disk_label;
   this.updateSourceLabelToolStripMenuItem.Name = "updateSourceLabelToolStripMenuItem";
   this.updateSourceLabelToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("updateSourceLabelToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // openFileDialog1
   // 
   resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
   // 
   // printDialog1
   // 
   this.printDialog1.UseEXDialog = true;
   // 
   // tagContextMenu
   // 
   this.tagContextMenu.AccessibleDescription = ((string)(resources.GetObject("tagContextMenu.AccessibleDescription")));
   this.tagContextMenu.AccessibleName = ((string)(resources.GetObject("tagContextMenu.AccessibleName")));
   resources.ApplyResources(this.tagContextMenu, "tagContextMenu");
   this.tagContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tagContextMenu.BackgroundImage")));
   this.tagContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("tagContextMenu.Font")));
   this.tagContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeTagToolStripMenuItem});
   this.tagContextMenu.Name = "contextMenuStrip2";
   // 
   // removeTagToolStripMenuItem
   // 
   this.removeTagToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("removeTagToolStripMenuItem.AccessibleDescription")));
   this.removeTagToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("removeTagToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.removeTagToolStripMenuItem, "removeTagToolStripMenuItem");
   this.removeTagToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("removeTagToolStripMenuItem.BackgroundImage")));
   this.removeTagToolStripMenuItem.Name = "removeTagToolStripMenuItem";
   this.removeTagToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("removeTagToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // TagTreeContextMenu
   // 
   this.TagTreeContextMenu.AccessibleDescription = ((string)(resources.GetObject("TagTreeContextMenu.AccessibleDescription")));
   this.TagTreeContextMenu.AccessibleName = ((string)(resources.GetObject("TagTreeContextMenu.AccessibleName")));
   resources.ApplyResources(this.TagTreeContextMenu, "TagTreeContextMenu");
   this.TagTreeContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TagTreeContextMenu.BackgroundImage")));
   this.TagTreeContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("TagTreeContextMenu.Font")));
   this.TagTreeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.assignToSelectedImagesToolStripMenuItem,
            this.toolStripSeparator16,
            this.cmAddTag,
            this.cmRemoveTag,
            this.toolStripSeparator11,
            this.sortAlphaToolStripMenuItem,
            this.SortByTagDatetoolStripMenuItem,
            this.sortAlphaToolStripSeparator,
            this.cmProperties});
   this.TagTreeContextMenu.Name = "contextMenuStrip1";
   // 
   // assignToSelectedImagesToolStripMenuItem
   // 
   this.assignToSelectedImagesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("assignToSelectedImagesToolStripMenuItem.AccessibleDescription")));
   this.assignToSelectedImagesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("assignToSelectedImagesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.assignToSelectedImagesToolStripMenuItem, "assignToSelectedImagesToolStripMenuItem");
   this.assignToSelectedImagesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("assignToSelectedImagesToolStripMenuItem.BackgroundImage")));
   this.assignToSelectedImagesToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.NewTag;
   this.assignToSelectedImagesToolStripMenuItem.Name = "assignToSelectedImagesToolStripMenuItem";
   this.assignToSelectedImagesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("assignToSelectedImagesToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator16
   // 
   this.toolStripSeparator16.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator16.AccessibleDescription")));
   this.toolStripSeparator16.AccessibleName = ((string)(resources.GetObject("toolStripSeparator16.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
   this.toolStripSeparator16.Name = "toolStripSeparator16";
   // 
   // cmAddTag
   // 
   this.cmAddTag.AccessibleDescription = ((string)(resources.GetObject("cmAddTag.AccessibleDescription")));
   this.cmAddTag.AccessibleName = ((string)(resources.GetObject("cmAddTag.AccessibleName")));
   resources.ApplyResources(this.cmAddTag, "cmAddTag");
   this.cmAddTag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmAddTag.BackgroundImage")));
   this.cmAddTag.Name = "cmAddTag";
   this.cmAddTag.ShortcutKeyDisplayString = ((string)(resources.GetObject("cmAddTag.ShortcutKeyDisplayString")));
   // 
   // cmRemoveTag
   // 
   this.cmRemoveTag.AccessibleDescription = ((string)(resources.GetObject("cmRemoveTag.AccessibleDescription")));
   this.cmRemoveTag.AccessibleName = ((string)(resources.GetObject("cmRemoveTag.AccessibleName")));
   resources.ApplyResources(this.cmRemoveTag, "cmRemoveTag");
   this.cmRemoveTag.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmRemoveTag.BackgroundImage")));
   this.cmRemoveTag.Name = "cmRemoveTag";
   this.cmRemoveTag.ShortcutKeyDisplayString = ((string)(resources.GetObject("cmRemoveTag.ShortcutKeyDisplayString")));
   // 
   // toolStripSeparator11
   // 
   this.toolStripSeparator11.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator11.AccessibleDescription")));
   this.toolStripSeparator11.AccessibleName = ((string)(resources.GetObject("toolStripSeparator11.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
   this.toolStripSeparator11.Name = "toolStripSeparator11";
   // 
   // sortAlphaToolStripMenuItem
   // 
   this.sortAlphaToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("sortAlphaToolStripMenuItem.AccessibleDescription")));
   this.sortAlphaToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("sortAlphaToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.sortAlphaToolStripMenuItem, "sortAlphaToolStripMenuItem");
   this.sortAlphaToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sortAlphaToolStripMenuItem.BackgroundImage")));
   this.sortAlphaToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.sort_descending;
   this.sortAlphaToolStripMenuItem.Name = "sortAlphaToolStripMenuItem";
   this.sortAlphaToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("sortAlphaToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // SortByTagDatetoolStripMenuItem
   // 
   this.SortByTagDatetoolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("SortByTagDatetoolStripMenuItem.AccessibleDescription")));
   this.SortByTagDatetoolStripMenuItem.AccessibleName = ((string)(resources.GetObject("SortByTagDatetoolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.SortByTagDatetoolStripMenuItem, "SortByTagDatetoolStripMenuItem");
   this.SortByTagDatetoolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SortByTagDatetoolStripMenuItem.BackgroundImage")));
   this.SortByTagDatetoolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.sortByDate_descending;
   this.SortByTagDatetoolStripMenuItem.Name = "SortByTagDatetoolStripMenuItem";
   this.SortByTagDatetoolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("SortByTagDatetoolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // sortAlphaToolStripSeparator
   // 
   this.sortAlphaToolStripSeparator.AccessibleDescription = ((string)(resources.GetObject("sortAlphaToolStripSeparator.AccessibleDescription")));
   this.sortAlphaToolStripSeparator.AccessibleName = ((string)(resources.GetObject("sortAlphaToolStripSeparator.AccessibleName")));
   resources.ApplyResources(this.sortAlphaToolStripSeparator, "sortAlphaToolStripSeparator");
   this.sortAlphaToolStripSeparator.Name = "sortAlphaToolStripSeparator";
   // 
   // cmProperties
   // 
   this.cmProperties.AccessibleDescription = ((string)(resources.GetObject("cmProperties.AccessibleDescription")));
   this.cmProperties.AccessibleName = ((string)(resources.GetObject("cmProperties.AccessibleName")));
   resources.ApplyResources(this.cmProperties, "cmProperties");
   this.cmProperties.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmProperties.BackgroundImage")));
   this.cmProperties.Name = "cmProperties";
   this.cmProperties.ShortcutKeyDisplayString = ((string)(resources.GetObject("cmProperties.ShortcutKeyDisplayString")));
   // 
   // ratingContextMenu
   // 
   this.ratingContextMenu.AccessibleDescription = ((string)(resources.GetObject("ratingContextMenu.AccessibleDescription")));
   this.ratingContextMenu.AccessibleName = ((string)(resources.GetObject("ratingContextMenu.AccessibleName")));
   resources.ApplyResources(this.ratingContextMenu, "ratingContextMenu");
   this.ratingContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ratingContextMenu.BackgroundImage")));
   this.ratingContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("ratingContextMenu.Font")));
   this.ratingContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rating_clearMenuItem,
            this.rating_1stars,
            this.rating_2stars,
            this.rating_3stars,
            this.rating_4stars,
            this.rating_5stars});
   this.ratingContextMenu.Name = "ratingContextMenu";
   // 
   // rating_clearMenuItem
   // 
   this.rating_clearMenuItem.AccessibleDescription = ((string)(resources.GetObject("rating_clearMenuItem.AccessibleDescription")));
   this.rating_clearMenuItem.AccessibleName = ((string)(resources.GetObject("rating_clearMenuItem.AccessibleName")));
   resources.ApplyResources(this.rating_clearMenuItem, "rating_clearMenuItem");
   this.rating_clearMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_clearMenuItem.BackgroundImage")));
   this.rating_clearMenuItem.Image = global::MyPhotoIndex.Properties.Resources.rating_clearMenuItem;
   this.rating_clearMenuItem.Name = "rating_clearMenuItem";
   this.rating_clearMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_clearMenuItem.ShortcutKeyDisplayString")));
   this.rating_clearMenuItem.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // rating_1stars
   // 
   this.rating_1stars.AccessibleDescription = ((string)(resources.GetObject("rating_1stars.AccessibleDescription")));
   this.rating_1stars.AccessibleName = ((string)(resources.GetObject("rating_1stars.AccessibleName")));
   resources.ApplyResources(this.rating_1stars, "rating_1stars");
   this.rating_1stars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_1stars.BackgroundImage")));
   this.rating_1stars.Image = global::MyPhotoIndex.Properties.Resources.rating_1stars_;
   this.rating_1stars.Name = "rating_1stars";
   this.rating_1stars.Overflow = System.Windows.Forms.ToolStripItemOverflow.AsNeeded;
   this.rating_1stars.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_1stars.ShortcutKeyDisplayString")));
   this.rating_1stars.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // rating_2stars
   // 
   this.rating_2stars.AccessibleDescription = ((string)(resources.GetObject("rating_2stars.AccessibleDescription")));
   this.rating_2stars.AccessibleName = ((string)(resources.GetObject("rating_2stars.AccessibleName")));
   resources.ApplyResources(this.rating_2stars, "rating_2stars");
   this.rating_2stars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_2stars.BackgroundImage")));
   this.rating_2stars.Image = global::MyPhotoIndex.Properties.Resources.rating_2stars;
   this.rating_2stars.Name = "rating_2stars";
   this.rating_2stars.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_2stars.ShortcutKeyDisplayString")));
   this.rating_2stars.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // rating_3stars
   // 
   this.rating_3stars.AccessibleDescription = ((string)(resources.GetObject("rating_3stars.AccessibleDescription")));
   this.rating_3stars.AccessibleName = ((string)(resources.GetObject("rating_3stars.AccessibleName")));
   resources.ApplyResources(this.rating_3stars, "rating_3stars");
   this.rating_3stars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_3stars.BackgroundImage")));
   this.rating_3stars.Image = global::MyPhotoIndex.Properties.Resources.rating_3stars;
   this.rating_3stars.Name = "rating_3stars";
   this.rating_3stars.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_3stars.ShortcutKeyDisplayString")));
   this.rating_3stars.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // rating_4stars
   // 
   this.rating_4stars.AccessibleDescription = ((string)(resources.GetObject("rating_4stars.AccessibleDescription")));
   this.rating_4stars.AccessibleName = ((string)(resources.GetObject("rating_4stars.AccessibleName")));
   resources.ApplyResources(this.rating_4stars, "rating_4stars");
   this.rating_4stars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_4stars.BackgroundImage")));
   this.rating_4stars.Image = global::MyPhotoIndex.Properties.Resources.rating_4stars;
   this.rating_4stars.Name = "rating_4stars";
   this.rating_4stars.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_4stars.ShortcutKeyDisplayString")));
   this.rating_4stars.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // rating_5stars
   // 
   this.rating_5stars.AccessibleDescription = ((string)(resources.GetObject("rating_5stars.AccessibleDescription")));
   this.rating_5stars.AccessibleName = ((string)(resources.GetObject("rating_5stars.AccessibleName")));
   resources.ApplyResources(this.rating_5stars, "rating_5stars");
   this.rating_5stars.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rating_5stars.BackgroundImage")));
   this.rating_5stars.Image = global::MyPhotoIndex.Properties.Resources.rating_5stars;
   this.rating_5stars.Name = "rating_5stars";
   this.rating_5stars.ShortcutKeyDisplayString = ((string)(resources.GetObject("rating_5stars.ShortcutKeyDisplayString")));
   this.rating_5stars.Click += new System.EventHandler(this.rating_Stars_Click);
   // 
   // SelectedImagesContextMenu
   // 
   this.SelectedImagesContextMenu.AccessibleDescription = ((string)(resources.GetObject("SelectedImagesContextMenu.AccessibleDescription")));
   this.SelectedImagesContextMenu.AccessibleName = ((string)(resources.GetObject("SelectedImagesContextMenu.AccessibleName")));
   resources.ApplyResources(this.SelectedImagesContextMenu, "SelectedImagesContextMenu");
   this.SelectedImagesContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SelectedImagesContextMenu.BackgroundImage")));
   this.SelectedImagesContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("SelectedImagesContextMenu.Font")));
   this.SelectedImagesContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RemoveToolStripMenuItem});
   this.SelectedImagesContextMenu.Name = "SelectedImagesContextMenu";
   // 
   // RemoveToolStripMenuItem
   // 
   this.RemoveToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("RemoveToolStripMenuItem.AccessibleDescription")));
   this.RemoveToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("RemoveToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.RemoveToolStripMenuItem, "RemoveToolStripMenuItem");
   this.RemoveToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RemoveToolStripMenuItem.BackgroundImage")));
   this.RemoveToolStripMenuItem.Name = "RemoveToolStripMenuItem";
   this.RemoveToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("RemoveToolStripMenuItem.ShortcutKeyDisplayString")));
   this.RemoveToolStripMenuItem.Click += new System.EventHandler(this.RemoveToolStripMenuItem_Click);
   // 
   // savedQueryContextMenuStrip
   // 
   this.savedQueryContextMenuStrip.AccessibleDescription = ((string)(resources.GetObject("savedQueryContextMenuStrip.AccessibleDescription")));
   this.savedQueryContextMenuStrip.AccessibleName = ((string)(resources.GetObject("savedQueryContextMenuStrip.AccessibleName")));
   resources.ApplyResources(this.savedQueryContextMenuStrip, "savedQueryContextMenuStrip");
   this.savedQueryContextMenuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("savedQueryContextMenuStrip.BackgroundImage")));
   this.savedQueryContextMenuStrip.Font = ((System.Drawing.Font)(resources.GetObject("savedQueryContextMenuStrip.Font")));
   this.savedQueryContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.savedQueryEditToolStripMenuItem,
            this.SavedQueryRemoveToolStripMenuItem});
   this.savedQueryContextMenuStrip.Name = "savedQueryContextMenuStrip";
   // 
   // savedQueryEditToolStripMenuItem
   // 
   this.savedQueryEditToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("savedQueryEditToolStripMenuItem.AccessibleDescription")));
   this.savedQueryEditToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("savedQueryEditToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.savedQueryEditToolStripMenuItem, "savedQueryEditToolStripMenuItem");
   this.savedQueryEditToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("savedQueryEditToolStripMenuItem.BackgroundImage")));
   this.savedQueryEditToolStripMenuItem.Name = "savedQueryEditToolStripMenuItem";
   this.savedQueryEditToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("savedQueryEditToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // SavedQueryRemoveToolStripMenuItem
   // 
   this.SavedQueryRemoveToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("SavedQueryRemoveToolStripMenuItem.AccessibleDescription")));
   this.SavedQueryRemoveToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("SavedQueryRemoveToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.SavedQueryRemoveToolStripMenuItem, "SavedQueryRemoveToolStripMenuItem");
   this.SavedQueryRemoveToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SavedQueryRemoveToolStripMenuItem.BackgroundImage")));
   this.SavedQueryRemoveToolStripMenuItem.Name = "SavedQueryRemoveToolStripMenuItem";
   this.SavedQueryRemoveToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("SavedQueryRemoveToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // foldersViewContextMenu
   // 
   this.foldersViewContextMenu.AccessibleDescription = ((string)(resources.GetObject("foldersViewContextMenu.AccessibleDescription")));
   this.foldersViewContextMenu.AccessibleName = ((string)(resources.GetObject("foldersViewContextMenu.AccessibleName")));
   resources.ApplyResources(this.foldersViewContextMenu, "foldersViewContextMenu");
   this.foldersViewContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("foldersViewContextMenu.BackgroundImage")));
   this.foldersViewContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("foldersViewContextMenu.Font")));
   this.foldersViewContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createTagToolStripMenuItem});
   this.foldersViewContextMenu.Name = "folderTreeContextMenuStrip";
   // 
   // createTagToolStripMenuItem
   // 
   this.createTagToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("createTagToolStripMenuItem.AccessibleDescription")));
   this.createTagToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("createTagToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.createTagToolStripMenuItem, "createTagToolStripMenuItem");
   this.createTagToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("createTagToolStripMenuItem.BackgroundImage")));
   this.createTagToolStripMenuItem.Name = "createTagToolStripMenuItem";
   this.createTagToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("createTagToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // categoriesContextMenuStrip
   // 
   this.categoriesContextMenuStrip.AccessibleDescription = ((string)(resources.GetObject("categoriesContextMenuStrip.AccessibleDescription")));
   this.categoriesContextMenuStrip.AccessibleName = ((string)(resources.GetObject("categoriesContextMenuStrip.AccessibleName")));
   resources.ApplyResources(this.categoriesContextMenuStrip, "categoriesContextMenuStrip");
   this.categoriesContextMenuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("categoriesContextMenuStrip.BackgroundImage")));
   this.categoriesContextMenuStrip.Font = ((System.Drawing.Font)(resources.GetObject("categoriesContextMenuStrip.Font")));
   this.categoriesContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.editCategoriesToolStripMenuItem});
   this.categoriesContextMenuStrip.Name = "categoriesContextMenuStrip";
   // 
   // toolStripSeparator1
   // 
   this.toolStripSeparator1.AccessibleDescription = ((string)(resources.GetObject("toolStripSeparator1.AccessibleDescription")));
   this.toolStripSeparator1.AccessibleName = ((string)(resources.GetObject("toolStripSeparator1.AccessibleName")));
   resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
   this.toolStripSeparator1.Name = "toolStripSeparator1";
   // 
   // editCategoriesToolStripMenuItem
   // 
   this.editCategoriesToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("editCategoriesToolStripMenuItem.AccessibleDescription")));
   this.editCategoriesToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("editCategoriesToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.editCategoriesToolStripMenuItem, "editCategoriesToolStripMenuItem");
   this.editCategoriesToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editCategoriesToolStripMenuItem.BackgroundImage")));
   this.editCategoriesToolStripMenuItem.Image = global::MyPhotoIndex.Properties.Resources.Edit_16x16;
   this.editCategoriesToolStripMenuItem.Name = "editCategoriesToolStripMenuItem";
   this.editCategoriesToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("editCategoriesToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // folderBrowserDialog1
   // 
   resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
   // 
   // dateTextContextMenu
   // 
   this.dateTextContextMenu.AccessibleDescription = ((string)(resources.GetObject("dateTextContextMenu.AccessibleDescription")));
   this.dateTextContextMenu.AccessibleName = ((string)(resources.GetObject("dateTextContextMenu.AccessibleName")));
   resources.ApplyResources(this.dateTextContextMenu, "dateTextContextMenu");
   this.dateTextContextMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dateTextContextMenu.BackgroundImage")));
   this.dateTextContextMenu.Font = ((System.Drawing.Font)(resources.GetObject("dateTextContextMenu.Font")));
   this.dateTextContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateTakenToolStripMenuItem,
            this.dateDigitizedToolStripMenuItem,
            this.fileNameToolStripMenuItem});
   this.dateTextContextMenu.Name = "dateTextContextMenu";
   // 
   // dateTakenToolStripMenuItem
   // 
   this.dateTakenToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("dateTakenToolStripMenuItem.AccessibleDescription")));
   this.dateTakenToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("dateTakenToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.dateTakenToolStripMenuItem, "dateTakenToolStripMenuItem");
   this.dateTakenToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dateTakenToolStripMenuItem.BackgroundImage")));
   this.dateTakenToolStripMenuItem.Name = "dateTakenToolStripMenuItem";
   this.dateTakenToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("dateTakenToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // dateDigitizedToolStripMenuItem
   // 
   this.dateDigitizedToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("dateDigitizedToolStripMenuItem.AccessibleDescription")));
   this.dateDigitizedToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("dateDigitizedToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.dateDigitizedToolStripMenuItem, "dateDigitizedToolStripMenuItem");
   this.dateDigitizedToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dateDigitizedToolStripMenuItem.BackgroundImage")));
   this.dateDigitizedToolStripMenuItem.Name = "dateDigitizedToolStripMenuItem";
   this.dateDigitizedToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("dateDigitizedToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // fileNameToolStripMenuItem
   // 
   this.fileNameToolStripMenuItem.AccessibleDescription = ((string)(resources.GetObject("fileNameToolStripMenuItem.AccessibleDescription")));
   this.fileNameToolStripMenuItem.AccessibleName = ((string)(resources.GetObject("fileNameToolStripMenuItem.AccessibleName")));
   resources.ApplyResources(this.fileNameToolStripMenuItem, "fileNameToolStripMenuItem");
   this.fileNameToolStripMenuItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fileNameToolStripMenuItem.BackgroundImage")));
   this.fileNameToolStripMenuItem.Name = "fileNameToolStripMenuItem";
   this.fileNameToolStripMenuItem.ShortcutKeyDisplayString = ((string)(resources.GetObject("fileNameToolStripMenuItem.ShortcutKeyDisplayString")));
   // 
   // Main
   // 
   this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
   this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
   resources.ApplyResources(this, "$this");
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(239)))), ((int)(((byte)(255)))));
   this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
   this.Controls.Add(this.toolStripContainer1);
   this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
   this.IsMdiContainer = true;
   this.MainMenuStrip = this.menuStrip1;
   this.Name = "Main";
   this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
   this.Load += new System.EventHandler(this.Main_Load);
   this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
   this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
   this.toolStripContainer1.ContentPanel.ResumeLayout(false);
   this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
   this.toolStripContainer1.TopToolStripPanel.PerformLayout();
   this.toolStripContainer1.ResumeLayout(false);
   this.toolStripContainer1.PerformLayout();
   this.statusStrip1.ResumeLayout(false);
   this.statusStrip1.PerformLayout();
   this.splitContainer1.Panel1.ResumeLayout(false);
   this.splitContainer1.Panel2.ResumeLayout(false);
   this.splitContainer1.ResumeLayout(false);
   this.cView2.ResumeLayout(false);
   this.splitContainer2.Panel1.ResumeLayout(false);
   this.splitContainer2.Panel2.ResumeLayout(false);
   this.splitContainer2.ResumeLayout(false);
   this.splitContainer3.Panel1.ResumeLayout(false);
   this.splitContainer3.Panel2.ResumeLayout(false);
   this.splitContainer3.ResumeLayout(false);
   this.myPhotoIndexPanel1.ResumeLayout(false);
   this.cView3.ResumeLayout(false);
   this.cView1.ResumeLayout(false);
   this.myPhotoIndexSplitContainer1.Panel1.ResumeLayout(false);
   this.myPhotoIndexSplitContainer1.Panel2.ResumeLayout(false);
   this.myPhotoIndexSplitContainer1.ResumeLayout(false);
   this.toolStripContainer2.BottomToolStripPanel.ResumeLayout(false);
   this.toolStripContainer2.ResumeLayout(false);
   this.toolStripContainer2.PerformLayout();
   this.tabsToolStrip.ResumeLayout(false);
   this.tabsToolStrip.PerformLayout();
   this.menuStrip1.ResumeLayout(false);
   this.menuStrip1.PerformLayout();
   this.imageContextMenu.ResumeLayout(false);
   this.tagContextMenu.ResumeLayout(false);
   this.TagTreeContextMenu.ResumeLayout(false);
   this.ratingContextMenu.ResumeLayout(false);
   this.SelectedImagesContextMenu.ResumeLayout(false);
   this.savedQueryContextMenuStrip.ResumeLayout(false);
   this.foldersViewContextMenu.ResumeLayout(false);
   this.categoriesContextMenuStrip.ResumeLayout(false);
   this.dateTextContextMenu.ResumeLayout(false);
   this.ResumeLayout(false);

		}
		#endregion
  }
}
