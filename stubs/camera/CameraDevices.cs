// Stands for the system's list of connected cameras: one FolderCamera when the environment
// variable MYPHOTOINDEX_CAMERA names a folder that exists, none otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using MyPhotoIndex.Interfaces;

namespace CameraStandIn
{
    public static class CameraDevices
    {
        public static List<ICamera> GetCameras()
        {
            List<ICamera> cameras = new List<ICamera>();
            string folder = Environment.GetEnvironmentVariable("MYPHOTOINDEX_CAMERA");
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                cameras.Add(new FolderCamera(folder));
            }
            return cameras;
        }
    }
}
