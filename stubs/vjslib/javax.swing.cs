// Stand-in for the Visual J# class library, package javax.swing: JFileChooser over the Windows
// Forms folder dialog, the only selection mode that the project uses.
using System.Windows.Forms;
using java.awt;

namespace javax.swing
{
    public class JFileChooser
    {
        public const int APPROVE_OPTION = 0;
        public const int CANCEL_OPTION = 1;
        public const int DIRECTORIES_ONLY = 1;
        private java.io.File currentDirectory;
        private java.io.File selectedFile;

        public JFileChooser(java.io.File currentDirectory) { this.currentDirectory = currentDirectory; }

        /// <summary>The dialog always picks folders, DIRECTORIES_ONLY, the one mode used.</summary>
        public void setFileSelectionMode(int mode) { }

        /// <summary>Asks for a folder, starting in the last one chosen; the answer is
        /// APPROVE_OPTION or CANCEL_OPTION.</summary>
        public virtual int showOpenDialog(Component parent)
        {
            return EventQueue.call(() =>
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.SelectedPath = currentDirectory.getCanonicalFile().getPath();
                    if (dialog.ShowDialog(parent == null ? null : parent.control) != DialogResult.OK) return CANCEL_OPTION;
                    selectedFile = currentDirectory = new java.io.File(dialog.SelectedPath);
                    return APPROVE_OPTION;
                }
            });
        }

        public virtual java.io.File getSelectedFile() { return selectedFile; }
    }
}
