/*
 * Dialog with one checkable entry per DigiFile enum value, plus bulk check and uncheck, a
 * single-file option, and accept or cancel; callers read Files and IsSingleFile after it closes.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using DIGISM;
using VelbeVo.Extensions;

namespace VelbeVo.Utils;

public partial class ChooseBackupFiles : Window
{
    public List<BackupFile> Files { get; }

    /// <summary>
    /// An unset or indeterminate checkbox counts as false.
    /// </summary>
    public bool IsSingleFile => singleFileCheckbox.IsChecked == true;

    public ChooseBackupFiles()
    {
        InitializeComponent();
        // Number shows the enum value as at least two uppercase hex digits, so 10 becomes 0A and
        // 255 becomes FF.
        this.Files=Enum.GetValues(typeof(DigiFile)).Cast<DigiFile>().Select(o=>new BackupFile
        {
            DigiFile = o,
            Name = o.ToString(),
            Number = ((int)o).ToString("X2"),
        }).ToList();
        this.DataContext = this;
    }

    private void AllChecked(object sender, RoutedEventArgs e)
    {
        Files.ForEach(o => o.SetChecked(true));
    }

    private void AllUnchecked(object sender, RoutedEventArgs e)
    {
        Files.ForEach(o => o.SetChecked(false));
    }

    private void OnAcceptClicked(object sender, RoutedEventArgs e)
    {
        this.DialogResult = true;
        this.Close();
    }

    /// <summary>
    /// Closing without setting DialogResult makes ShowDialog return false.
    /// </summary>
    private void OnCancel(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    public class BackupFile : INotifyPropertyChanged
    {
        public string Name { get; set; }
        public string Number { get; set; }
        public bool Checked { get; set; }
        public DigiFile DigiFile { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only this method raises PropertyChanged; setting Checked directly does not refresh bound
        /// controls.
        /// </summary>
        public void SetChecked(bool isChecked)
        {
            Checked = isChecked;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Checked)));
        }
    }
}
