using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using MyPhotoIndex.Controls;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Interfaces;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;
using MyPhotoIndex.Plugins.ImageFormatProviders;

namespace MyPhotoIndex
{
    // Operations on the selected images (issue 8)
    public partial class Main
    {
        /// <summary>
        /// A read-only file is not deleted from the disk but renamed with this prefix.
        /// </summary>
        private const string READ_ONLY_DELETED_PREFIX = "deleted_";

        /// <summary>
        /// The program the files are handed to for opening their folder or editing them.
        /// </summary>
        private const string HOST_OPENER = "xdg-open";

        /// <summary>
        /// Wires the Photo menu's items that the designer leaves unwired, and the rating stars of
        /// the thumbnails to the rating menu.
        /// </summary>
        private void InitImageOperations()
        {
            photo_Rotate_RightMenuItem.Click += new EventHandler(rcmenuRotateRight90_Click);
            photo_Rotate_LeftMenuItem.Click += new EventHandler(rcmenuRotateLeft90_Click);
            DecryptToolStripMenuItem.Click += new EventHandler(DecryptToolStripMenuItem_Click);
            ClearCachedPasswordsToolStripMenuItem.Click += new EventHandler(ClearCachedPasswordsToolStripMenuItem_Click);
            photoThumbViewer1.ThumbnailMouseDownEvent += new EventHandler<ThumbnailMouseEventArgs>(photoThumbViewer1_RatingMouseDownEvent);
        }

        /// <summary>
        /// The images selected in the main view.
        /// </summary>
        private List<IImageData> SelectedImagesData
        {
            get
            {
                List<IImageData> images = new List<IImageData>();
                foreach (int imageId in photoThumbViewer1.SelectedImages)
                {
                    IImageData imageData = Singleton<Storage>.Instance[imageId];
                    if (imageData != null)
                    {
                        images.Add(imageData);
                    }
                }
                return images;
            }
        }

        private static IEncryptedFormatProvider EncryptedFormatProvider
        {
            get { return (IEncryptedFormatProvider)ImageFormatProviders.Default[EncryptedImageFormatProvider.ENCRYPTED_EXTENTION]; }
        }

        private void rcmenuRotateRight90_Click(object sender, EventArgs e)
        {
            RotateSelectedImages(RotateFlipType.Rotate90FlipNone);
        }

        private void rcmenuRotateLeft90_Click(object sender, EventArgs e)
        {
            RotateSelectedImages(RotateFlipType.Rotate270FlipNone);
        }

        private void RotateSelectedImages(RotateFlipType rotationType)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                imageData.Rotate(rotationType);
            }
        }

        /// <summary>
        /// A click on the rating stars of a thumbnail opens the rating menu there.
        /// </summary>
        void photoThumbViewer1_RatingMouseDownEvent(object sender, ThumbnailMouseEventArgs e)
        {
            if (e.MouseButton == MouseButtons.Left && e.ThumbnailIcon == ThumbnailIcon.Rating)
            {
                ratingContextMenu.Show(photoThumbViewer1, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// The rating menu's items are in order: clear, then 1 to 5 stars.
        /// </summary>
        private void rating_Stars_Click(object sender, EventArgs e)
        {
            int rating = ratingContextMenu.Items.IndexOf((ToolStripItem)sender);
            foreach (IImageData imageData in SelectedImagesData)
            {
                imageData.Rating = rating;
                imageData.Update(false, false);
            }
        }

        private void ChangeCommentStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            TextBox commentTextBox = new TextBox();
            commentTextBox.Text = images[0].Comment;
            if (ShowImageDataDialog(ChangeCommentStripMenuItem, commentTextBox) != DialogResult.OK)
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                imageData.Comment = commentTextBox.Text;
                imageData.Update(false, false);
            }
        }

        private void DatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            DateTimePicker dateTakenPicker = CreateDatePicker(images[0].DateTaken);
            DateTimePicker dateDigitizedPicker = CreateDatePicker(images[0].DateDigitized);
            if (ShowImageDataDialog(DatesToolStripMenuItem, CreateLabel(dateTakenToolStripMenuItem.Text), dateTakenPicker,
                CreateLabel(dateDigitizedToolStripMenuItem.Text), dateDigitizedPicker) != DialogResult.OK)
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                imageData.DateTaken = dateTakenPicker.Value;
                imageData.DateDigitized = dateDigitizedPicker.Value;
                imageData.Update(false, false);
            }
        }

        private void UpdateThumbnailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                imageData.Update(false, true);
            }
        }

        private void Edit_Delete_MenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedImages();
        }

        private void DeletetoolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedImages();
        }

        /// <summary>
        /// Takes the selected images out of the catalogue once the user agrees, and their files
        /// off the disk when the user asks; a read-only file is renamed instead.
        /// </summary>
        private void DeleteSelectedImages()
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            CheckBox deleteFromDiskCheckBox = new CheckBox();
            deleteFromDiskCheckBox.Text = MyPhotoIndex.Resources.Resources.DeleteFromDisk;
            Label alertLabel = CreateLabel(MyPhotoIndex.Resources.Resources.DeleteImageAlert);
            alertLabel.Height = 40;
            if (ShowImageDataDialog(MyPhotoIndex.Resources.Resources.DeleteImageAlertTitle, alertLabel, deleteFromDiskCheckBox) != DialogResult.OK)
            {
                return;
            }

            Storage storage = Singleton<Storage>.Instance;
            foreach (IImageData imageData in images)
            {
                bool deleteFromDisk = deleteFromDiskCheckBox.Checked;
                string fileName = imageData.FileName;
                if (deleteFromDisk && File.Exists(fileName) &&
                    (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    ApplicationAlert.Show(string.Format(MyPhotoIndex.Resources.Resources.FileIsMarkedAsReadOnly, fileName, READ_ONLY_DELETED_PREFIX),
                        MyPhotoIndex.Resources.Resources.DeleteImageAlertTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    File.Move(fileName, Path.Combine(Path.GetDirectoryName(fileName), READ_ONLY_DELETED_PREFIX + Path.GetFileName(fileName)));
                    deleteFromDisk = false;
                }
                storage.Remove(imageData.Id, deleteFromDisk);
            }

            photoThumbViewer1.ImageList = photoThumbViewer1.ImageList;
            photoThumbViewer1_SelectionChangedEvent(this, null);
            storage_ImageCollectionLoadedEvent(this, EventArgs.Empty);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedImages();
        }

        private void rcMenuCopy_Click(object sender, EventArgs e)
        {
            CopySelectedImages();
        }

        /// <summary>
        /// Puts the selected images' files on the clipboard, as the file manager's copy does.
        /// </summary>
        private void CopySelectedImages()
        {
            StringCollection files = new StringCollection();
            foreach (IImageData imageData in SelectedImagesData)
            {
                files.Add(imageData.FileName);
            }
            if (files.Count > 0)
            {
                Clipboard.SetFileDropList(files);
            }
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (IImageData imageData in photoThumbViewer1.ImageList)
            {
                photoThumbViewer1.SelectImage(imageData.Id, true);
            }
        }

        private void OpenContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count > 0)
            {
                Process.Start(HOST_OPENER, "\"" + Path.GetDirectoryName(images[0].FileName) + "\"");
            }
        }

        private void EditImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (IImageData imageData in SelectedImagesData)
            {
                Process.Start(HOST_OPENER, "\"" + imageData.FileName + "\"");
            }
        }

        /// <summary>
        /// Encrypts the selected images with the password the user gives; they stay locked until
        /// unlocked with it.
        /// </summary>
        private void EncryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            if (images.Count == 0)
            {
                return;
            }

            string key = AskPassword(EncryptToolStripMenuItem);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            foreach (IImageData imageData in images)
            {
                if (imageData.Encrypted == false)
                {
                    EncryptedFormatProvider.Encrypt(imageData, key);
                    imageData.Update(false, true);
                }
            }
        }

        private void UnLockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UnLockImages(SelectedImagesData, UnLockToolStripMenuItem);
        }

        /// <summary>
        /// Asks the password of the locked images among these and shows the ones it opens.
        /// </summary>
        private void UnLockImages(List<IImageData> images, ToolStripItem item)
        {
            List<IImageData> lockedImages = new List<IImageData>();
            foreach (IImageData imageData in images)
            {
                if (imageData.Encrypted && EncryptedFormatProvider.IsCached(imageData.FileName) == false)
                {
                    lockedImages.Add(imageData);
                }
            }
            if (lockedImages.Count == 0)
            {
                return;
            }

            string key = AskPassword(item);
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            foreach (IImageData imageData in lockedImages)
            {
                if (EncryptedFormatProvider.ValidateKey(imageData.FileName, key))
                {
                    EncryptedFormatProvider.AddKey(key);
                    imageData.Update(false, true);
                }
            }
        }

        /// <summary>
        /// Puts back the original files of the selected encrypted images, asking the password of
        /// the locked ones first.
        /// </summary>
        private void DecryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<IImageData> images = SelectedImagesData;
            UnLockImages(images, DecryptToolStripMenuItem);
            foreach (IImageData imageData in images)
            {
                if (imageData.Encrypted && EncryptedFormatProvider.IsCached(imageData.FileName))
                {
                    EncryptedFormatProvider.Decrypt(imageData);
                    imageData.Update(false, true);
                }
            }
        }

        /// <summary>
        /// Forgets the passwords given so far, so the encrypted images are locked again.
        /// </summary>
        private void ClearCachedPasswordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EncryptedFormatProvider.ClearKeys();
            foreach (IImageData imageData in new List<IImageData>(Singleton<Storage>.Instance.UnFiltered.Values))
            {
                if (imageData.Encrypted)
                {
                    imageData.Update(false, true);
                }
            }
        }

        #region Dialogs

        private string AskPassword(ToolStripItem item)
        {
            TextBox passwordTextBox = new TextBox();
            passwordTextBox.UseSystemPasswordChar = true;
            if (ShowImageDataDialog(item, passwordTextBox) != DialogResult.OK)
            {
                return null;
            }
            return passwordTextBox.Text;
        }

        private DialogResult ShowImageDataDialog(ToolStripItem item, params Control[] controls)
        {
            return ShowImageDataDialog(item.Text.Replace("&", string.Empty).TrimEnd('.'), controls);
        }

        /// <summary>
        /// A plain dialog with the controls one under the other above OK and Cancel.
        /// </summary>
        private DialogResult ShowImageDataDialog(string title, params Control[] controls)
        {
            using (FormTemplate form = new FormTemplate())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.Padding = new Padding(8);

                int height = form.Padding.Vertical + 40;
                // Docked controls stack from the last added, so they are added bottom up.
                for (int i = controls.Length - 1; i >= 0; i--)
                {
                    controls[i].Dock = DockStyle.Top;
                    form.Controls.Add(controls[i]);
                    height += controls[i].Height;
                }
                form.ClientSize = new Size(360, height);
                return form.ShowDialog(this);
            }
        }

        private static Label CreateLabel(string text)
        {
            Label label = new Label();
            label.Text = text.Replace("&", string.Empty);
            label.Height = 20;
            return label;
        }

        /// <summary>
        /// A date and time picker starting at the date, or at now for a date it can't show.
        /// </summary>
        private static DateTimePicker CreateDatePicker(DateTime date)
        {
            DateTimePicker picker = new DateTimePicker();
            picker.Format = DateTimePickerFormat.Custom;
            picker.CustomFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            picker.Value = (date < DateTimePicker.MinimumDateTime) ? DateTime.Now : date;
            return picker;
        }

        #endregion
    }
}
