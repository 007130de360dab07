// Stand-in for the Windows Script Host object model (COM, IWshRuntimeLibrary), which does not exist
// here: WshShell.CreateShortcut and IWshShortcut write and read back a shortcut file at the given
// path, kept as plain "Name=value" lines.
using System.IO;
using System.Linq;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>Opens the shortcut at the path if it exists, else a new one that Save writes there.</summary>
        public object CreateShortcut(string PathLink) => new WshShortcut(PathLink);

        private class WshShortcut : IWshShortcut
        {
            public string FullName { get; }
            public string TargetPath { get; set; } = "";
            public string WorkingDirectory { get; set; } = "";
            public string Description { get; set; } = "";

            public WshShortcut(string path)
            {
                FullName = path;
                if (!File.Exists(path))
                    return;
                var values = File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
                string v;
                if (values.TryGetValue(nameof(TargetPath), out v)) TargetPath = v;
                if (values.TryGetValue(nameof(WorkingDirectory), out v)) WorkingDirectory = v;
                if (values.TryGetValue(nameof(Description), out v)) Description = v;
            }

            public void Save()
            {
                File.WriteAllLines(FullName, new[] { nameof(TargetPath) + "=" + TargetPath, nameof(WorkingDirectory) + "=" + WorkingDirectory, nameof(Description) + "=" + Description });
            }
        }
    }
}
