using System;
using MyPhotoIndex.Interfaces.Imaging;

namespace MyPhotoIndex.ImageBank.Query
{
    /// <summary>
    /// Images brought in by one import (the batch id the importer stamped on them).
    /// </summary>
    public class ImageBatchQueryParameter : QueryParameter
    {
        private string m_batchId;

        public ImageBatchQueryParameter()
        {
        }

        public ImageBatchQueryParameter(string batchId)
        {
            m_batchId = batchId;
        }

        public string BatchId
        {
            get { return m_batchId; }
            set { m_batchId = value; }
        }

        public override bool IsMatch(IImageData imageData)
        {
            return string.Compare(imageData.ImportBatchNumber, m_batchId, StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
