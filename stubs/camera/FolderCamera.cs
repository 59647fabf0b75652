// Stands for a digital camera connected to the computer (on Windows reached through the
// system's camera drivers): its memory is a folder, and every file in it, in subfolders too,
// is an image on the camera, named by its path inside the folder.
using System;
using System.Collections.Generic;
using System.IO;
using MyPhotoIndex.Interfaces;

namespace CameraStandIn
{
    public class FolderCamera : ICamera
    {
        private string m_folder;

        public FolderCamera(string folder)
        {
            m_folder = Path.GetFullPath(folder);
        }

        public string Name
        {
            get { return "Camera stand-in (" + m_folder + ")"; }
        }

        public string[] Images
        {
            get
            {
                List<string> images = new List<string>();
                foreach (string file in Directory.GetFiles(m_folder, "*", SearchOption.AllDirectories))
                {
                    images.Add(file.Substring(m_folder.Length).TrimStart(Path.DirectorySeparatorChar));
                }
                images.Sort(StringComparer.Ordinal);
                return images.ToArray();
            }
        }

        public void Transfer(string image, string fileName)
        {
            File.Copy(Path.Combine(m_folder, image), fileName);
        }

        public void Delete(string image)
        {
            File.Delete(Path.Combine(m_folder, image));
        }
    }
}
