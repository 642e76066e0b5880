using System;
using System.Linq;
using System.Threading;
using java.awt;

namespace PatentNet.Tests
{
    /// <summary>Answers a program's folder dialog as a user would: with a folder, or with
    /// Cancel when there is none.</summary>
    public class FolderChoice : javax.swing.JFileChooser
    {
        private readonly string folder;

        public FolderChoice(string folder) : base(new java.io.File("")) { this.folder = folder; }

        public override int showOpenDialog(Component parent) { return folder == null ? CANCEL_OPTION : APPROVE_OPTION; }

        public override java.io.File getSelectedFile() { return new java.io.File(folder); }
    }

    public static class Windows
    {
        /// <summary>The newest frame of type T that the program opened after the given count.</summary>
        public static T Opened<T>(int before) where T : Frame
        {
            return Frame.getFrames().Skip(before).OfType<T>().Last();
        }

        public static string TestData(string name)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        public static string TempFolder()
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "patentnet-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            return folder;
        }

        public static void WaitFor(Func<bool> done, int seconds)
        {
            for (int i = 0; i < seconds * 10 && !done(); i++) Thread.Sleep(100);
        }
    }
}
