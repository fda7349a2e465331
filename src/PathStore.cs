using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace FileForcer
{
    /// Keeps the list of pairs between runs: a master line then a target line for each pair.
    public static class PathStore
    {
        // Read at each call, so the folder follows the current user's settings.
        private static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FileForcer", "pairs.txt");

        public static void Save(List<ForcedFile> files)
        {
            // Only the pairs are kept; status, tries and last error belong to one run.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, files.SelectMany(f => new[] { f.MasterPath, f.TargetPath }));
        }

        public static List<ForcedFile> Load()
        {
            var saved = new List<ForcedFile>();
            if (!File.Exists(FilePath)) return saved;

            string[] lines = File.ReadAllLines(FilePath);
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                // Status is left Idle: a restored pair waits for Redo before Watch tries it.
                var ff = new ForcedFile
                {
                    MasterPath = lines[i],
                    MasterFileName = Path.GetFileName(lines[i]),
                    TargetPath = lines[i + 1],
                    TargetFileName = Path.GetFileName(lines[i + 1]),
                };
                ff.RefreshMaster();
                ff.RefreshTarget();
                saved.Add(ff);
            }
            return saved;
        }
    }
}
