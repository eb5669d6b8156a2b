// Replacement of Ookii.Dialogs.Wpf (not served): hands on to WPF's own folder dialog.
using Microsoft.Win32;

namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        // WPF's folder dialog always lets the user make a new folder
        public bool ShowNewFolderButton { get; set; }

        public string SelectedPath { get; set; }

        public bool? ShowDialog()
        {
            var dialog = new OpenFolderDialog { InitialDirectory = SelectedPath };
            var result = dialog.ShowDialog();
            if (result == true)
                SelectedPath = dialog.FolderName;
            return result;
        }
    }
}
