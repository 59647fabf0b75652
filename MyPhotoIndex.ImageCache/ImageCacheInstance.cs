/*
 * Keeps image byte arrays keyed by int id in one file: a fixed-size header of 20-byte records is
 * followed by a data area, where images are appended or written into freed slots. An in-memory
 * dictionary maps each id to its record's offset. LoadIndex builds it when the object is
 * constructed and rebuilds it when a FileSystemWatcher reports a change this instance did not
 * make; Add and Delete keep it current. Methods that move the shared FileStream hold one lock,
 * while FindStream opens its own stream for image data. Reindex and the static UpgradeCacheFile
 * copy live records into a compacted temporary file, keep the old file under a timestamped .old
 * name, and move the new file into place.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace MyPhotoIndex.ImageCache
{
    /// <summary>
    /// raw image cache file is composed of fixed size index header of up to
    /// 1000000 records followed by variable size images.
    /// header = maxNumOfRecords + totalRecords + list of ImageCacheRecord
    ///     ImageCacheRecord = id + position + size (if size = -1 it means unused record) + original size 
    /// </summary>
    /// 
    public class ImageCacheInstance : IDisposable
    {
        /// <summary>
        /// Bytes per header record: a 32-bit id, a 64-bit data position, a 32-bit size and a 32-bit
        /// original size, so 4 + 8 + 4 + 4 = 20; every record read and write below follows that
        /// order.
        /// </summary>
        private const int SIZE_OF_RECORD = 20;
        /// <summary>
        /// Written as the first header integer of every file this class creates, and the upper
        /// bound LoadIndex accepts for the record count.
        /// </summary>
        public const int DEFAULT_MAX_IMAGES = 1000001;
        private const int NUM_IMAGES_COUNTER_POSITION = 4;
        /// <summary>
        /// Records begin after the two 32-bit header values, so record n sits at 8 + 20 * n.
        /// </summary>
        private const int FIRST_RECORD_POSITION = 8;
        /// <summary>
        /// Methods that seek m_fileStream after construction do so under this lock, because
        /// m_reader and m_writer share that stream's single position.
        /// </summary>
        private object m_syncRoot = new object();
        private FileStream m_fileStream;
        private BinaryReader m_reader;
        private BinaryWriter m_writer;
        /// <summary>
        /// Byte offset where image data begins, just past room for maxNumberOfCachedImages records;
        /// the first appended image is written here.
        /// </summary>
        private int m_firstImageOffset;
        private string m_path;
        /// <summary>
        /// Maps each live id to the byte offset of its header record, not of its image data; only
        /// records whose size is not -1 are entered.
        /// </summary>
        private Dictionary<int, int> m_index = new Dictionary<int, int>();
        private FileSystemWatcher m_fileWatcher;
        /// <summary>
        /// Set while this instance writes to the file, so watcher events seen meanwhile do not
        /// start a reload.
        /// </summary>
        private bool m_selfUpdate = false;

        /// <summary>
        /// maxNumberOfCachedImages only moves the start of the data area; the header always stores
        /// DEFAULT_MAX_IMAGES.
        /// </summary>
        public ImageCacheInstance(string path, int maxNumberOfCachedImages, bool readOnly)
        {
            m_path = path;
            // With the default of 1000001 records this is 8 + 20 * 1000001 = 20000028.
            m_firstImageOffset = FIRST_RECORD_POSITION + SIZE_OF_RECORD * maxNumberOfCachedImages;
            bool isNewFile = false;

            // A missing file is created read-write with ReadWrite sharing whatever readOnly says,
            // and its zero count always loads, so it is not reopened below.
            if (!File.Exists(path))
            {
                CreateNewCacheFile(path);
                isNewFile = true;
            }
            else
            {
                OpenCacheStreams(readOnly);
                isNewFile = false;
            }

            // LoadIndex returns false only for a record count outside 0 to DEFAULT_MAX_IMAGES.
            bool fileLoadedOk = LoadIndex();
            // if file is corrupted - rename it to have .old extension and then create new cache
            if (!fileLoadedOk && isNewFile == false)
            {
                CloseCacheStreams();
                try
                {
                    if (File.Exists(path))
                    {
                        // Year, month, day, hour, minute and second are joined without separators
                        // or zero padding.
                        string suffix = String.Format("{0}{1}{2}{3}{4}{5}",
                            DateTime.Now.Year, 
                            DateTime.Now.Month, 
                            DateTime.Now.Day, 
                            DateTime.Now.Hour, 
                            DateTime.Now.Minute, 
                            DateTime.Now.Second);
                        File.Move(path, path + suffix + ".old");
                    }
                    CreateNewCacheFile(path);
                    // Closed so that it is opened again below in the mode asked for.
                    CloseCacheStreams();
                }
                catch
                {
                    // The corrupt file can't be set aside: it is not opened again.
                    throw;
                }
                OpenCacheStreams(readOnly);
            }

            // Changes that another instance makes to the file reload the index.
            m_fileWatcher = new FileSystemWatcher(System.IO.Path.GetDirectoryName(m_path), System.IO.Path.GetFileName(m_path));
            m_fileWatcher.Changed += new FileSystemEventHandler(m_fileWatcher_Changed);
            m_fileWatcher.EnableRaisingEvents = true;

            
        }

        private void CloseCacheStreams()
        {
            m_fileStream.Dispose();
            m_reader.Close();
            if (null != m_writer)
            {
                m_writer.Close();
            }
        }

        /// <summary>
        /// Read-only mode shares the file for reading only, so other handles cannot open it for
        /// writing meanwhile; read-write mode lets other instances read and write alongside.
        /// </summary>
        private void OpenCacheStreams(bool readOnly)
        {
            if (!readOnly)
            {
                m_fileStream = new FileStream(m_path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
            }
            else
            {
                m_fileStream = new FileStream(m_path, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            m_reader = new BinaryReader(m_fileStream);
            if (!readOnly)
            {
                m_writer = new BinaryWriter(m_fileStream);
            }
            // A zero-length file gets the maximum and a zero count written, which is what
            // LoadIndex reads from offset 4.
            if (m_fileStream.Length == 0)
            {
                //write header if file is new
                m_writer.Write(DEFAULT_MAX_IMAGES);
                // write records counter
                m_writer.Write(0);
            }
        }


        public delegate void ProgressDelegate(int maximum, int value, object tag);
        /// <summary>
        /// Cleans old cached entries from a file and change file index format
        /// </summary>
        /// 
        public static void UpgradeCacheFile(string path, ProgressDelegate progressDelegate, object tag)
        {
            string tmpFileName = System.IO.Path.GetFullPath(path);
            tmpFileName = System.IO.Path.ChangeExtension(tmpFileName, ".tmp");

            // Both streams use FileShare.None, so the conversion throws an IOException while any
            // other handle, such as an open ImageCacheInstance, holds either file.
            using (Stream s = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                s.Position = 0;
                BinaryReader sr = new BinaryReader(s);

                using (FileStream temp = new FileStream(tmpFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    temp.Position = 0;
                    BinaryWriter tempWriter = new BinaryWriter(temp);
                    tempWriter.Write(DEFAULT_MAX_IMAGES);


                    // The first integer is the record count unless it equals 1000000, in which
                    // case the count is the integer after it.
                    int totalRecords = sr.ReadInt32();
                    if (totalRecords == 1000000)
                        totalRecords = sr.ReadInt32();

                    Dictionary<int, ImageCacheRecord> valid = new Dictionary<int, ImageCacheRecord>();
                    List<int> ids = new List<int>();

                    // Records are read as four 32-bit integers, 16 bytes each, while the records
                    // written below are 20 bytes with a 64-bit position.
                    for (int i = 0; i < totalRecords; i++)
                    {
                        int id = sr.ReadInt32();
                        int position = sr.ReadInt32();
                        int size = sr.ReadInt32();
                        int originalSize = sr.ReadInt32();
                        // Freed records, marked by size -1, are dropped and their data is not
                        // copied.
                        if (size != -1)
                        {
                            try
                            {
                                // A duplicate id throws here before it is added to ids, so only
                                // the first record for that id is kept.
                                valid.Add(id, new ImageCacheRecord(id, position, size, originalSize));
                                ids.Add(id);
                            }
                            catch
                            {
                            }
                        }
                    }
                    // compareIds orders ids from highest to lowest, and that order fixes both the
                    // header slot and the data position of each record.
                    ids.Sort(compareIds);
                    // The temp stream is at offset 4 here, so the count lands in the counter slot
                    // right after the maximum written above.
                    tempWriter.Write(ids.Count);
                    int index = 0;
                    // 8 + 20 * 1000001 = 20000028, where the first copied image starts; the images
                    // follow back to back with no gaps.
                    int positionInFile = FIRST_RECORD_POSITION + SIZE_OF_RECORD * DEFAULT_MAX_IMAGES;
                    long tmpPosition = positionInFile;
                    foreach (int id in ids)
                    {
                        // Seek back to this record's header slot each pass, since writing the
                        // previous image moved the stream into the data area.
                        temp.Position = index * SIZE_OF_RECORD + FIRST_RECORD_POSITION;
                        ImageCacheRecord r = valid[id];
                        tempWriter.Write(r.Id);
                        tempWriter.Write(tmpPosition);
                        tempWriter.Write(r.Size);
                        // Original size is written as the size, so each compacted record has no
                        // spare capacity.
                        tempWriter.Write(r.Size);

                        byte[] jpegData = new byte[r.Size];
                        s.Position = r.Position;
                        s.Read(jpegData, 0, r.Size);
                        temp.Position = tmpPosition;
                        tempWriter.Write(jpegData);

                        tmpPosition += r.Size;


                        index++;

                        if (null != progressDelegate)
                        {
                            progressDelegate(ids.Count, index, tag);
                        }
                    }

                }
            }

            string suffix = String.Format("{0}{1}{2}{3}{4}{5}",
                DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day,
                DateTime.Now.Hour,
                DateTime.Now.Minute,
                DateTime.Now.Second);
            // The moves run after both using blocks have closed their streams; the source is kept
            // under a timestamped .old name rather than deleted.
            File.Move(path, path + suffix + ".old");
            File.Move(tmpFileName, path);

        }
        
        /// <summary>
        /// Get maximum size of items the cache file can store
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static int GetCahceMaxSize(string path)
        {
            using (Stream s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (BinaryReader sr = new BinaryReader(s))
                {
                    // An empty file yields 0 without reading.
                    if (0 >= s.Length)
                        return 0;

                    int totalRecords = sr.ReadInt32();
                    // The first header integer is returned as is, so a file written by this class
                    // gives 1000001; only the value 1000000 is reported as 999999.
                    if (totalRecords == 1000000)
                        totalRecords = 999999;

                    return totalRecords;
                }

            }
        }


        /// <summary>
        /// Watcher events may arrive on another thread; LoadIndex takes m_syncRoot, so a reload
        /// waits for any Add or Delete in progress.
        /// </summary>
        void m_fileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (!m_selfUpdate)
                LoadIndex();
        }

        public ImageCacheInstance(string path)
            : this(path, DEFAULT_MAX_IMAGES, false)
        {
        }

        /// <summary>
        /// FileMode.CreateNew throws if a file already exists at path, which is why the constructor
        /// moves a corrupt file aside before calling this again.
        /// </summary>
        private void CreateNewCacheFile(string path)
        {
            m_fileStream = new FileStream(path, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.ReadWrite);
            m_reader = new BinaryReader(m_fileStream);
            m_writer = new BinaryWriter(m_fileStream);
            //write header if file is new
            m_writer.Write(DEFAULT_MAX_IMAGES);
            // write records counter
            m_writer.Write(0);
        }


        /// <summary>
        /// Releases only m_fileStream, for an instance that was never disposed.
        /// </summary>
        ~ImageCacheInstance()
        {
            if (null != m_fileStream)
            {
                m_fileStream.Dispose();
            }

        }

        /// <summary>
        /// Rebuilds m_index from the header on disk, clearing old entries first, so ids freed by
        /// another instance disappear and new ones appear.
        /// </summary>
        private bool LoadIndex()
        {
            lock (m_syncRoot)
            {
                m_index.Clear();
                m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                int totalRecords = m_reader.ReadInt32();
                // This range check is the only test of the file's shape; a failing count leaves
                // m_index empty.
                if (totalRecords > DEFAULT_MAX_IMAGES || totalRecords < 0)
                {
                    return false;
                }
                for (int i = 0; i < totalRecords; i++)
                {
                    // The offset is taken before the record is read, so m_index stores where the
                    // record starts.
                    int position = (int)m_fileStream.Position;
                    int id = m_reader.ReadInt32();
                    long imagePosition = m_reader.ReadInt64();
                    int size = m_reader.ReadInt32();
                    int originalSize = m_reader.ReadInt32();
                    if (size != -1)
                    {
                        try
                        {
                            // When an id has several live records, the first one in header order
                            // wins.
                            if (!m_index.ContainsKey(id))
                            {
                                m_index.Add(id, position);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a copy of the image bytes, or null when the id is not indexed or its record was
        /// freed on disk.
        /// </summary>
        public byte[] Find(int id)
        {
            using (ImageCacheStream sr = FindStream(id))
            {
                if (null == sr)
                {
                    return null;
                }

                byte[] res = new byte[(int)sr.Length];
                sr.Read(res, 0, (int)sr.Length);

                return res;
            }
        }

        /// <summary>
        /// The caller owns the returned stream, and disposing it closes the FileStream opened here;
        /// null comes back for an unknown id, a freed record or any read failure.
        /// </summary>
        public ImageCacheStream FindStream(int id)
        {
            Stream stream = null;
            try
            {
                int position = 0;

                lock (m_syncRoot)
                {
                    if (!m_index.TryGetValue(id, out position))
                    {
                        return null;
                    }
                }

                // A separate FileStream lets image data be read without moving m_fileStream's
                // position or holding the lock; ReadWrite sharing lets it open beside this
                // instance's handle.
                stream = new FileStream(m_path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                BinaryReader reader = new BinaryReader(stream);

                stream.Position = position;

                // The record is read again from disk because another instance may have freed it
                // since the index was loaded.
                int tmpId = reader.ReadInt32();
                long imagePosition = reader.ReadInt64();
                int size = reader.ReadInt32();
                int originalSize = reader.ReadInt32();
                
                //check if deleted
                if (size == -1)
                {
                    stream.Dispose();
                    return null;
                }
                // For a record at data position 20000028 with size 5000, the returned stream
                // exposes bytes 20000028 to 20005027 as positions 0 to 4999.
                return new ImageCacheStream(stream, imagePosition, size);
            }
            catch
            {
                if (null != stream)
                {
                    stream.Dispose();
                }
            }
            return null;
        }

        public bool IsExist(int id)
        {
            lock (m_syncRoot)
            {
                return m_index.ContainsKey(id);
            }
        }

        /// <summary>
        /// The seek and the four reads go through the shared stream, so all of them stay inside the
        /// lock; an unindexed id gives null.
        /// </summary>
        public ImageCacheRecord GetCacheRecord(int id)
        {
            lock (m_syncRoot)
            {
                int position = 0;

                if (!m_index.TryGetValue(id, out position))
                {
                    return null;
                }

                m_fileStream.Position = position;

                int tmpId = m_reader.ReadInt32();
                long imagePosition = m_reader.ReadInt64();
                int size = m_reader.ReadInt32();
                int originalSize = m_reader.ReadInt32();

                return new ImageCacheRecord(tmpId, imagePosition, size, originalSize);

            }
        }

        public void Add(int id, byte[] data)
        {
            Add(id, data, true);
        }

        /// <summary>
        /// With checkIfExist false no existing entry is removed, and m_index.Add throws on a
        /// duplicate key, so the caller must then pass an id that is not indexed.
        /// </summary>
        internal void Add(int id, byte[] data, bool checkIfExist)
        {
            // Checked under the lock, so two threads adding the same id don't both skip the Delete.
            lock (m_syncRoot)
            {
                if (checkIfExist && IsExist(id))
                {
                    // Delete frees the old record in place, so GetFreeWritePosition below can take
                    // its space if the new data fits.
                    Delete(id);
                }

                m_selfUpdate = true;
                m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                int totalRecords = m_reader.ReadInt32();

                // GetFreeWritePosition writes the record and leaves the stream just past it, so
                // recordOffset is found one record length back.
                ImageCacheRecord r = GetFreeWritePosition(id, data.Length, totalRecords);
                int recordOffset = (int)m_fileStream.Position - SIZE_OF_RECORD;
                m_fileStream.Position = r.Position;
                m_fileStream.Write(data, 0, data.Length);
                // Only an appended record raises the count; a reused freed slot was already
                // counted.
                if (r.NewRecord)
                {
                    m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                    m_writer.Write(totalRecords = totalRecords + 1);
                }
                m_fileStream.Flush();

                // The index gets the record offset, the same value LoadIndex would store for it.
                m_index.Add(id, recordOffset);

                m_selfUpdate = false;
            }
        }

        /// <summary>
        /// Marks the record as freed instead of removing it: the count is not lowered, and the
        /// record's data position and capacity stay for reuse.
        /// </summary>
        public void Delete(int id)
        {
            lock (m_syncRoot)
            {
                int position = 0;

                if (!m_index.TryGetValue(id, out position))
                {
                    return;
                }

                m_selfUpdate = true;

                m_fileStream.Position = position;
                int tmpId = m_reader.ReadInt32();
                long imagePosition = m_reader.ReadInt64();
                int size = m_reader.ReadInt32();
                int originalSize = m_reader.ReadInt32();
                // A record already freed on disk, for instance by another instance, is left as it
                // is and only dropped from the index.
                if (size != -1)
                {
                    m_fileStream.Position = position;
                    // Id and size both become -1; position and original size are kept so an image
                    // of up to originalSize bytes can later be placed there.
                    m_writer.Write(-1);
                    m_writer.Write(imagePosition);
                    m_writer.Write(-1);
                    m_writer.Write(originalSize);
                }

                m_index.Remove(id);
                m_selfUpdate = false;

            }
        }

        

        /// <summary>
        /// Chooses where an image of bufferSize bytes goes, writes its record at the stream
        /// position this leaves, and returns it; callers hold m_syncRoot and pass the current
        /// count.
        /// </summary>
        private ImageCacheRecord GetFreeWritePosition(int newId, int bufferSize, int numOfRecords)
        {
            ImageCacheRecord r = null;

            m_fileStream.Position = FIRST_RECORD_POSITION;

            for (int i = 0; i < numOfRecords; i++)
            {
                long position = m_fileStream.Position;
                r = GetRecordByOffset();
                // First fit: the earliest freed record in header order whose capacity is at least
                // bufferSize. A 5000-byte request takes a freed 8000-byte slot, leaving 3000 bytes
                // spare.
                if (-1 == r.Size && r.OriginalSize >= bufferSize)
                {
                    // Rewind to the start of the chosen record so the writes below overwrite it.
                    m_fileStream.Position = position;
                    break;
                }
                r = null;
            }
            if (null == r)
            {
                // No slot fits, so a record is appended; NewRecord stays true and its capacity
                // equals its size.
                r = new ImageCacheRecord(newId, -1, bufferSize, bufferSize);
                if (numOfRecords == 0)
                {
                    r.Position = m_firstImageOffset;
                }
                else
                {
                    // The new image goes right after the data of the last header record, which
                    // appending and compaction both place furthest along: last record at 20000028
                    // with original size 5000 gives 20005028. Reading it also leaves the stream at
                    // slot numOfRecords, where the new record is written.
                    ImageCacheRecord lr = GetRecordByOffset(FIRST_RECORD_POSITION + (numOfRecords - 1) * SIZE_OF_RECORD);
                    r.Position = lr.Position + lr.OriginalSize;
                }
            }
            else
            {
                // Reuse keeps the slot's position and original size, so capacity is unchanged and
                // only id and size change.
                r.Id = newId;
                r.Size = bufferSize;
                r.NewRecord = false;
            }

            m_writer.Write(r.Id);
            m_writer.Write(r.Position);
            m_writer.Write(r.Size);
            m_writer.Write(r.OriginalSize);

            return r;
        }

        private ImageCacheRecord GetRecordByOffset(int recordPosition)
        {
            m_fileStream.Position = recordPosition;
            return GetRecordByOffset();

        }

        /// <summary>
        /// Reads one record from the current position and advances the stream by 20 bytes, so
        /// callers seek first.
        /// </summary>
        private ImageCacheRecord GetRecordByOffset()
        {
            int id = m_reader.ReadInt32();
            long position = m_reader.ReadInt64();
            int size = m_reader.ReadInt32();
            int originalSize = m_reader.ReadInt32();

            return new ImageCacheRecord(id, position, size, originalSize);
        }


        /// <summary>
        /// Counts live ids in the index; freed records still in the header are not included.
        /// </summary>
        public int Count
        {
            get { return m_index.Count; }
        }

        public string Path
        {
            get { return m_path; }
        }

        /// <summary>
        /// Compacts the file: live records are copied in descending id order into a temporary file,
        /// with data packed from m_firstImageOffset, and that file then replaces the original. The
        /// watcher is off throughout, and the finally block reopens whatever file is at m_path and
        /// reloads the index.
        /// </summary>
        public void Reindex(ProgressDelegate progressDelegate, object tag)
        {
            lock (m_syncRoot)
            {
                string tmpFileName = System.IO.Path.GetFullPath(this.Path);
                tmpFileName = System.IO.Path.ChangeExtension(tmpFileName, ".tmp");
                m_selfUpdate = true;
                // The watcher and shared stream are closed so the file can be reopened exclusively
                // and renamed afterwards.
                m_fileWatcher.Dispose();
                m_fileStream.Dispose();
                // A failure before the new file is in place leaves this instance on the file it had.
                try
                {
                    // FileShare.None fails while any other handle is open on the file, so
                    // compaction cannot run while another instance holds it.
                    using (Stream s = m_fileStream = new FileStream(m_path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                        m_reader = new BinaryReader(m_fileStream);
                        m_writer = new BinaryWriter(m_fileStream);

                        using (Stream temp = new FileStream(tmpFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                        {
                            BinaryWriter tempWriter = new BinaryWriter(temp);

                            m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                            int totalRecords = m_reader.ReadInt32();

                            Dictionary<int, ImageCacheRecord> valid = new Dictionary<int, ImageCacheRecord>();
                            List<int> ids = new List<int>();

                            for (int i = 0; i < totalRecords; i++)
                            {
                                int id = m_reader.ReadInt32();
                                long position = m_reader.ReadInt64();
                                int size = m_reader.ReadInt32();
                                int originalSize = m_reader.ReadInt32();
                                if (size != -1)
                                {
                                    try
                                    {
                                        valid.Add(id, new ImageCacheRecord(id, position, size, originalSize));
                                        ids.Add(id);
                                    }
                                    catch
                                    {
                                    }
                                }

                            }

                            // Same descending order as UpgradeCacheFile, so header slots and data
                            // order follow the ids.
                            ids.Sort(compareIds);

                            temp.Position = 0;
                            tempWriter.Write(DEFAULT_MAX_IMAGES);
                            tempWriter.Write(ids.Count);

                            int index = 0;
                            // Data restarts at this instance's data offset: records of 100, 200
                            // and 300 bytes land at that offset, at plus 100 and at plus 300.
                            long tmpPosition = m_firstImageOffset;
                            foreach (int id in ids)
                            {
                                // Seek back to the header slot each pass, since writing image data
                                // moved the temp stream.
                                temp.Position = index * SIZE_OF_RECORD + FIRST_RECORD_POSITION;
                                ImageCacheRecord r = valid[id];
                                tempWriter.Write(r.Id);
                                tempWriter.Write(tmpPosition);
                                tempWriter.Write(r.Size);
                                // Capacity shrinks to the stored size, so GetFreeSpaceBytes reads
                                // 0 right after compaction.
                                tempWriter.Write(r.Size);

                                byte[] jpegData = new byte[r.Size];
                                m_fileStream.Position = r.Position;
                                m_fileStream.Read(jpegData, 0, r.Size);
                                temp.Position = tmpPosition;
                                tempWriter.Write(jpegData);

                                tmpPosition += r.Size;


                                index++;

                                if (null != progressDelegate)
                                {
                                    progressDelegate(ids.Count, index, tag);
                                }
                            }

                        }
                    }

                    string suffix = String.Format("{0}{1}{2}{3}{4}{5}",
                        DateTime.Now.Year,
                        DateTime.Now.Month,
                        DateTime.Now.Day,
                        DateTime.Now.Hour,
                        DateTime.Now.Minute,
                        DateTime.Now.Second);
                    // Both streams are closed by now, which the renames need; the old file is kept
                    // with a timestamped .old suffix.
                    File.Move(m_path, m_path + suffix + ".old");
                    File.Move(tmpFileName, m_path);
                }
                finally
                {
                    // Reached on success or failure; it opens whichever file is at m_path,
                    // compacted or original, in read-write mode.
                    m_fileStream = new FileStream(m_path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);

                    m_reader = new BinaryReader(m_fileStream);
                    m_writer = new BinaryWriter(m_fileStream);

                    LoadIndex();

                    m_selfUpdate = false;

                    m_fileWatcher = new FileSystemWatcher(System.IO.Path.GetDirectoryName(m_path), System.IO.Path.GetFileName(m_path));
                    m_fileWatcher.Changed += new FileSystemEventHandler(m_fileWatcher_Changed);
                    m_fileWatcher.EnableRaisingEvents = true;
                }

            }
        }

        /// <summary>
        /// Sorts in descending order: ids 3, 7 and 5 come out as 7, 5, 3.
        /// </summary>
        private static int compareIds(int a, int b)
        {
            return b - a;
        }

        /// <summary>
        /// Return the size in bytes that the cached images are currently occupying on disk
        /// </summary>
        /// <returns></returns>
        public long GetPhysicalSizeBytes()
        {
            long res = 0;
            lock (m_syncRoot)
            {
                m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                int totalRecords = m_reader.ReadInt32();

                // Sums the original sizes of all header records, freed ones included, which is the
                // data area reserved so far: a live record of capacity 8000 and a freed one of
                // 2000 give 10000.
                for (int i = 0; i < totalRecords; i++)
                {
                    long position = m_fileStream.Position;
                    int id = m_reader.ReadInt32();
                    long imagePosition = m_reader.ReadInt64();
                    int size = m_reader.ReadInt32();
                    int originalSize = m_reader.ReadInt32();
                    res += originalSize;
                }
            }
            return res;
        }

        public long GetFreeSpaceBytes()
        {
            long res = 0;
            lock (m_syncRoot)
            {
                m_fileStream.Position = NUM_IMAGES_COUNTER_POSITION;
                int totalRecords = m_reader.ReadInt32();

                for (int i = 0; i < totalRecords; i++)
                {
                    long position = m_fileStream.Position;
                    int id = m_reader.ReadInt32();
                    long imagePosition = m_reader.ReadInt64();
                    int size = m_reader.ReadInt32();
                    int originalSize = m_reader.ReadInt32();

                    // A live record adds its spare capacity and a freed record adds all of it:
                    // capacity 8000 holding 5000 plus a freed 2000 gives 3000 + 2000 = 5000.
                    if (size != -1)
                    {
                        res += originalSize - size;
                    }
                    else
                    {
                        res += originalSize;
                    }
                }
            }
            return res;
        }
        #region IDisposable Members

        /// <summary>
        /// The reader and writer only wrap m_fileStream, so disposing the stream releases the file
        /// handle.
        /// </summary>
        public void Dispose()
        {
            if (null != m_fileWatcher)
            {
                m_fileWatcher.Dispose();
            }
            if (null != m_fileStream)
            {
                m_fileStream.Dispose();
            }
        }

        #endregion
    }
}
