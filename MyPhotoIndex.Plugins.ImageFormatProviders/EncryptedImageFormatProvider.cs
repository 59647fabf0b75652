/*
 * Encrypts image files with a password, decrypts them back, and shows encrypted files in the
 * catalogue while a matching password is held. Encrypt writes the header and ciphertext;
 * ValidateKey, FindKey and ReadDecrypted read them back at the same offsets. The added passwords
 * live in one shared list, guarded by a lock. Each read tries every password through PBKDF2 until
 * one passes the key check, then decrypts the whole file in memory. Thumbnails and loads fall back
 * to a grey square or null while no password fits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using MyPhotoIndex.Interfaces.Imaging;
using MyPhotoIndex.Interfaces.ImageFormatProviders;

namespace MyPhotoIndex.Plugins.ImageFormatProviders
{
    /// <summary>
    /// Image files encrypted with a password: "photo.jpg" becomes "photo.jpg.enc", whose bytes are
    /// a 16 byte salt, a 16 byte key check, a 16 byte IV and the original file in AES (CBC) with
    /// the key drawn from the password and the salt (PBKDF2). A file shows only while one of the
    /// added keys opens it.
    /// </summary>
    public class EncryptedImageFormatProvider : IImageFormatProvider, IEncryptedFormatProvider
    {
        /// <summary>
        /// Joined to a name with a dot, so Decrypt strips the extension's length plus one:
        /// "photo.jpg.enc" (13 chars) minus 4 gives "photo.jpg".
        /// </summary>
        public const string ENCRYPTED_EXTENTION = "enc";
        private const int SALT_SIZE = 16;
        private const int CHECK_SIZE = 16;
        private const int IV_SIZE = 16;
        /// <summary>
        /// 48 bytes: salt at 0-15, key check at 16-31, IV at 32-47, ciphertext from 48.
        /// </summary>
        private const int HEADER_SIZE = SALT_SIZE + CHECK_SIZE + IV_SIZE;
        private const int KEY_ITERATIONS = 10000;
        private static Size ms_thumbnailSize = new Size(160, 160);

        /// <summary>
        /// Shared by AddKey, ClearKeys and FindKey, which each lock it; order of adding is the
        /// order FindKey tries them.
        /// </summary>
        private List<string> m_keys = new List<string>();

        #region IEncryptedFormatProvider Members

        /// <summary>
        /// True when the password opens the encrypted file.
        /// </summary>
        public bool ValidateKey(string fileName, string key)
        {
            byte[] header = new byte[HEADER_SIZE];
            using (FileStream stream = File.OpenRead(fileName))
            {
                // A file shorter than the 48 byte header cannot be one this provider wrote, so no
                // password opens it.
                if (stream.Read(header, 0, HEADER_SIZE) != HEADER_SIZE)
                {
                    return false;
                }
            }

            byte[] salt = new byte[SALT_SIZE];
            Buffer.BlockCopy(header, 0, salt, 0, SALT_SIZE);
            byte[] aesKey;
            byte[] check;
            // Derives the check from the stored salt; only the same password reproduces the 16
            // check bytes Encrypt stored.
            DeriveKey(key, salt, out aesKey, out check);
            for (int i = 0; i < CHECK_SIZE; i++)
            {
                if (header[SALT_SIZE + i] != check[i])
                {
                    return false;
                }
            }
            return true;
        }

        public void AddKey(string key)
        {
            lock (m_keys)
            {
                // A password already in the list is not added again, so FindKey does not try it
                // twice.
                if (!m_keys.Contains(key))
                {
                    m_keys.Add(key);
                }
            }
        }

        public void ClearKeys()
        {
            lock (m_keys)
            {
                m_keys.Clear();
            }
        }

        /// <summary>
        /// True when one of the added keys opens the file.
        /// </summary>
        public bool IsCached(string fileName)
        {
            // Runs the full PBKDF2 derivation once per held password on each call, so this costs
            // 10000 iterations times the number of keys.
            return FindKey(fileName) != null;
        }

        /// <summary>
        /// Replaces the image's file with its encrypted form, named with ".enc" added, and points
        /// the image at it.
        /// </summary>
        public void Encrypt(IImageData imageData, string key)
        {
            string fileName = imageData.FileName;
            string encryptedFileName = fileName + "." + ENCRYPTED_EXTENTION;
            // The whole original file is held in memory, and so is its ciphertext.
            byte[] data = File.ReadAllBytes(fileName);

            byte[] salt = new byte[SALT_SIZE];
            // A fresh salt for each file means the same password yields a different AES key and
            // check per file.
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            byte[] aesKey;
            byte[] check;
            DeriveKey(key, salt, out aesKey, out check);

            using (Aes aes = Aes.Create())
            using (FileStream stream = new FileStream(encryptedFileName, FileMode.Create, FileAccess.Write))
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                // This write order fixes the header layout that ValidateKey and ReadDecrypted read
                // by offset; changing one side breaks the other.
                stream.Write(salt, 0, SALT_SIZE);
                stream.Write(check, 0, CHECK_SIZE);
                stream.Write(aes.IV, 0, IV_SIZE);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    // Aes defaults to CBC with PKCS7 padding, so the ciphertext is the length
                    // rounded up to the next 16: 100 bytes become 112, and 96 also become 112.
                    byte[] encrypted = encryptor.TransformFinalBlock(data, 0, data.Length);
                    stream.Write(encrypted, 0, encrypted.Length);
                }
            }

            // Runs only after the encrypted file is written and closed; if anything above throws,
            // the original is left in place.
            File.Delete(fileName);
            imageData.FileName = encryptedFileName;
            imageData.LastModified = GetImageMediaLastUpdated(encryptedFileName);
        }

        /// <summary>
        /// Puts the original file back with one of the added keys and points the image at it; an
        /// image none of them opens stays encrypted.
        /// </summary>
        public void Decrypt(IImageData imageData)
        {
            string encryptedFileName = imageData.FileName;
            // Null when no held password passes the check; the image then keeps pointing at the
            // encrypted file.
            byte[] data = ReadDecrypted(encryptedFileName);
            if (data == null)
            {
                return;
            }

            string fileName = encryptedFileName.Substring(0, encryptedFileName.Length - ENCRYPTED_EXTENTION.Length - 1);
            // The plain file is written before the encrypted one is deleted, so a failed write
            // leaves the encrypted copy.
            File.WriteAllBytes(fileName, data);
            File.Delete(encryptedFileName);
            imageData.FileName = fileName;
            imageData.LastModified = GetImageMediaLastUpdated(fileName);
        }

        #endregion

        #region IImageFormatProvider Members

        public string Extention
        {
            get { return ENCRYPTED_EXTENTION; }
        }

        public bool IsVideo
        {
            get { return false; }
        }

        /// <summary>
        /// These capability flags report false; matching them, Rotate, SaveImage and
        /// SetImageMetaData throw NotSupportedException.
        /// </summary>
        public bool IsCachable
        {
            get { return false; }
        }

        public bool CanRotate
        {
            get { return false; }
        }

        public bool CanSave
        {
            get { return false; }
        }

        /// <summary>
        /// The file time, and the picture's size when one of the added keys opens it.
        /// </summary>
        public IImageData GetImageMetaData(string fileName)
        {
            FileImageData imageData = new FileImageData(fileName, this);
            // ReadImage returns null without a matching password; using accepts null, and the size
            // is then left unset.
            using (Image image = ReadImage(fileName))
            {
                if (image != null)
                {
                    imageData.ImageSize = image.Size;
                }
            }
            imageData.LastModified = GetImageMediaLastUpdated(fileName);
            return imageData;
        }

        public void SetImageMetaData(IImageData imageData, string fileName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The picture scaled to fit 160x160; while no added key opens the file, a grey square.
        /// </summary>
        public Image GetThumbnail(string fileName)
        {
            using (Image image = ReadImage(fileName))
            {
                if (image != null)
                {
                    return GdiImageFormatProvider.ResizeImage(image, ms_thumbnailSize);
                }
            }

            // A 160x160 grey placeholder stands in for a file no held password opens.
            Bitmap locked = new Bitmap(ms_thumbnailSize.Width, ms_thumbnailSize.Height);
            using (Graphics graphics = Graphics.FromImage(locked))
            {
                graphics.Clear(Color.Gray);
            }
            return locked;
        }

        /// <summary>
        /// The picture; null while no added key opens the file.
        /// </summary>
        public Image LoadImage(IImageData imageData)
        {
            return ReadImage(imageData.FileName);
        }

        public Image LoadImage(IImageData imageData, Size requestedSize)
        {
            // The decoded full-size image is disposed when this block ends, after the resized copy
            // is made.
            using (Image image = LoadImage(imageData))
            {
                if (image == null)
                {
                    return null;
                }
                return GdiImageFormatProvider.ResizeImage(image, requestedSize);
            }
        }

        public void Rotate(string fileName, RotateFlipType rotationType, out Image thumbnail, out Size newImageSize)
        {
            throw new NotSupportedException();
        }

        public void SaveImage(Image image, IImageData imageData, string fileName)
        {
            throw new NotSupportedException();
        }

        public void SaveImage(Image image, IImageData imageData, Stream stream)
        {
            throw new NotSupportedException();
        }

        public bool Exists(string fileName)
        {
            return File.Exists(fileName);
        }

        public DateTime GetImageMediaLastUpdated(string fileName)
        {
            return File.GetLastWriteTime(fileName);
        }

        #endregion

        private static void DeriveKey(string key, byte[] salt, out byte[] aesKey, out byte[] check)
        {
            // GetBytes calls continue one derived stream: the first 32 bytes are the AES-256 key
            // and the next 16 the check, so their order must not change or existing files stop
            // validating.
            using (Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(key, salt, KEY_ITERATIONS))
            {
                aesKey = deriveBytes.GetBytes(32);
                check = deriveBytes.GetBytes(CHECK_SIZE);
            }
        }

        private string FindKey(string fileName)
        {
            // The lock is held while every candidate is checked against the file, so AddKey and
            // ClearKeys wait for the whole search.
            lock (m_keys)
            {
                foreach (string key in m_keys)
                {
                    if (ValidateKey(fileName, key))
                    {
                        // The first password in added order that passes the check is used.
                        return key;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The original file's bytes; null while no added key opens the file.
        /// </summary>
        private byte[] ReadDecrypted(string fileName)
        {
            string key = FindKey(fileName);
            if (key == null)
            {
                return null;
            }

            // The file is read again after FindKey read its header; salt and IV are taken from the
            // offsets Encrypt wrote.
            byte[] data = File.ReadAllBytes(fileName);
            byte[] salt = new byte[SALT_SIZE];
            byte[] iv = new byte[IV_SIZE];
            Buffer.BlockCopy(data, 0, salt, 0, SALT_SIZE);
            Buffer.BlockCopy(data, SALT_SIZE + CHECK_SIZE, iv, 0, IV_SIZE);
            byte[] aesKey;
            byte[] check;
            DeriveKey(key, salt, out aesKey, out check);

            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(aesKey, iv))
            {
                // Decrypts everything after the 48 byte header and removes the padding.
                return decryptor.TransformFinalBlock(data, HEADER_SIZE, data.Length - HEADER_SIZE);
            }
        }

        private Image ReadImage(string fileName)
        {
            byte[] data = ReadDecrypted(fileName);
            if (data == null)
            {
                return null;
            }
            // The MemoryStream is not disposed here because Image.FromStream needs its stream open
            // for the life of the image.
            return Image.FromStream(new MemoryStream(data));
        }
    }
}
