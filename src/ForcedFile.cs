using System;
using System.IO;

namespace FileForcer
{
    /// One master/target pair in the list, with what was last read of both files.
    public class ForcedFile
    {
        public enum ItemStatus
        {
            // Not queued: a restored pair stays here until Redo classifies it.
            Idle,
            Waiting,
            Locked,
            Replaced,
            MasterMissing,
            TargetMissing,
        }

        public string MasterPath { get; set; }
        public string MasterFileName { get; set; }
        public string TargetPath { get; set; }
        public string TargetFileName { get; set; }

        // Null while the file is missing, so the grid shows an empty cell.
        public DateTime? MasterDate { get; private set; }
        public long? MasterSize { get; private set; }
        public DateTime? TargetDate { get; private set; }
        public long? TargetSize { get; private set; }

        public ItemStatus Status { get; set; }
        public int Attempts { get; set; }
        public string LastError { get; set; }

        // Watch keeps trying a row until it is neither waiting nor locked.
        public bool IsPending => Status == ItemStatus.Waiting || Status == ItemStatus.Locked;

        public void RefreshMaster()
        {
            FileInfo info = ExistingFile(MasterPath);
            MasterDate = info?.LastWriteTime;
            MasterSize = info?.Length;
        }

        public void RefreshTarget()
        {
            FileInfo info = ExistingFile(TargetPath);
            TargetDate = info?.LastWriteTime;
            TargetSize = info?.Length;
        }

        private static FileInfo ExistingFile(string path)
        {
            var info = new FileInfo(path);
            return info.Exists ? info : null;
        }
    }
}
