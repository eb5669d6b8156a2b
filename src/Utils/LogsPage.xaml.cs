/*
 * Shows the newest 300 log rows by Id, loaded once without change tracking from a context disposed
 * right after, and can export them as JSON to the desktop.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using VelbeVo.Data;
using System.Linq;
using System.IO;
using System;
using System.Windows;

namespace VelbeVo.Utils;
public partial class LogsPage : Window
{
    public LogsPage()
    {
        InitializeComponent();

        using var context = new SQLiteDBContext();
        this.dataGrid.ItemsSource = context.Loger.AsNoTracking().OrderByDescending(o => o.Id).Take(300).ToList();
    }

    private void OnExport_Click(object sender, RoutedEventArgs e)
    {
        // WriteAllText replaces any earlier export of the same name.
        File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "LanleRa_LOG.json"),
            JsonConvert.SerializeObject(dataGrid.ItemsSource));

        System.Windows.MessageBox.Show("ფაილი არის შენახული DESKTOP-ზე", "შენახულია", MessageBoxButton.OK,MessageBoxImage.Information);
    }
}
