/*
 * Hosts the main window of a tool that manages networked scales. It lists scales stored in a
 * SQLite database, colours each one by a live connection check, and offers per-scale edit, delete,
 * quick-button binding, backup, upload and clear actions. At startup it restores the watched
 * folder, shop name and provider from user settings and starts DirectoryListener on that folder,
 * asking for a folder if none is saved. An admin mode, unlocked by five clicks on a text block
 * within five seconds plus a password dialog, reveals extra buttons and is read by Refresh when it
 * styles connected rows. Backups store each scale file as hex strings in JSON keyed by DigiFile,
 * and upload decodes that same shape back into bytes.
 */
using Ookii.Dialogs.Wpf;
using VelbeVo.Data;
using VelbeVo.Models;
using VelbeVo.Properties;
using VelbeVo.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using DIGISM;
using Microsoft.Win32;
using Newtonsoft.Json;
using DIGISM.Models;
using DIGISM.Extensions;
using VelbeVo.Utils;
using System.Text;
using System.Reflection;
using VelbeVo.Utils.Helpers;
using Button = System.Windows.Controls.Button;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set by the password flow and cleared by the admin exit button; Refresh applies it only
        /// to scales whose connection check succeeded.
        /// </summary>
        private bool _IsAdmin = false;

        /// <summary>
        /// With bRevert false, GetSystemMenu returns the window's own modifiable copy of the system
        /// menu, which OnSourceInitialized then extends with AppendMenu.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool AppendMenu(IntPtr hMenu, int uFlags, int uIDNewItem, string lpNewItem);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern bool InsertMenu(IntPtr hMenu, int uPosition, int uFlags, int uIDNewItem, string lpNewItem);

        // Import the MessageBox function
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern int MessageBox(int hWnd, string text, string caption, uint type); 

        /// <summary>
        /// Command id given to the appended menu item; WndProc compares the WM_SYSCOMMAND wParam
        /// against it, so both uses must stay equal.
        /// </summary>
        private int SYSMENU_LOGS_ID = 1;

        // Constants for system menu
        private const int WM_SYSCOMMAND = 0x112;
        private const int MF_STRING = 0x0;
        private const int MF_SEPARATOR = 0x800;

        public MainWindow()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // DataContext is the window itself, so XAML bindings resolve against this class's
            // members.
            DataContext = this;
            InitializeComponent();
            // Admin-only buttons start collapsed; the click-counting unlock makes them visible and
            // OnAdminExitClick collapses them again.
            adminExitBtn.Visibility = Visibility.Collapsed;
            bindButton.Visibility = Visibility.Collapsed;
            bordBindButton.Visibility = Visibility.Collapsed;

            // Settings are restored before any listener starts; an empty or whitespace path counts
            // as no folder chosen.
            string fileLoc = Settings.Default.FilePathKey;
            selectedName.Text = Settings.Default.ShopName;
            providers.SelectedItem = Settings.Default.SelectedProvider;

            if (!string.IsNullOrWhiteSpace(fileLoc))
            {
                SelectedPath.Text = fileLoc;
                if (!DirectoryListener.StartListener(fileLoc, out string message))
                {
                    System.Windows.MessageBox.Show(message, "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("აირჩიეთ პროდუქტების ფაილების ფოლდერი", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // The folder handler is called directly and ignores its arguments; if the dialog
                // is cancelled nothing is saved, so the next launch asks again. The binding page
                // then opens modally either way.
                OnFolderChosen(new object(), new RoutedEventArgs());
                new ColumnBindingPage().ShowDialog();
            }

            // Runs last so the scale list is filled whichever startup branch was taken.
            Refresh();
        }

        public void Refresh()
        {
            // Loads all scales from a short-lived context, then starts one connection check per
            // scale without waiting; the list is bound at once and each row's colour and
            // visibility change as its own check completes.
            using var context = new SQLiteDBContext();
            List<Scales> scalesList = context.Scales.ToList();

            foreach (Scales item in scalesList)
            {
                // The continuation runs on the UI synchronization context captured here because it
                // creates brushes and sets Visibility on objects the list displays; reading
                // s.Result inside it does not block since the task has finished.
                ScaleConnection.CheckConnections(item.IP).ContinueWith(s => 
                { 
                    item.IsConnected = s.Result;

                    if (s.Result)
                    {
                        item.FillColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#00C600"));
                        item.IsVisible = Visibility.Visible;

                        // Admin visibility is decided when each check completes, so toggling admin
                        // mode and calling Refresh again restyles connected rows.
                        if (_IsAdmin)
                        {
                            item.IsAdmin = Visibility.Visible;
                        }
                        else
                        {
                            item.IsAdmin = Visibility.Hidden;
                        }
                    }
                    else
                    {
                        item.FillColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F60000"));
                        item.IsVisible = Visibility.Hidden;
                    }
                },
                TaskScheduler.FromCurrentSynchronizationContext());
            }

            ScalesList.ItemsSource = scalesList.OrderBy(x => x.IP);
        }

        private void OnFolderChosen(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaFolderBrowserDialog() { ShowNewFolderButton = true };

            var result = dialog.ShowDialog();

            if (result == true)
            {
                string selectedFilePath = dialog.SelectedPath;

                // The listener must start before anything is stored; on failure the early return
                // leaves the previous path text and saved setting untouched.
                if (!DirectoryListener.StartListener(selectedFilePath, out string message))
                {
                    System.Windows.MessageBox.Show(message, "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }

                SelectedPath.Text = selectedFilePath;

                // Persisting the folder lets the constructor restart the listener on the next
                // launch without asking.
                Settings.Default.FilePathKey = selectedFilePath;
                Settings.Default.Save();
            }
        }

        private void OnComboChange(object sender, SelectionChangedEventArgs e)
        {
            // Persists the provider picked in the combo box so the constructor can reselect it on
            // the next launch.
            Settings.Default.SelectedProvider = e.AddedItems[0].ToString();
            Settings.Default.Save();
        }

        private void OnHelpClick(object sender, RoutedEventArgs e)
        {
            var assembly = this.GetType().Assembly;
            // The PDF is embedded in the assembly under this manifest name and extracted again on
            // every click.
            using var stream = assembly.GetManifestResourceStream("VelbeVo.DigiDescription.pdf");

            // Written next to the executable; FileMode.Create below overwrites any earlier copy.
            var tempPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Documentation.pdf");

            // The file stream is closed at the end of this block, before the viewer is launched,
            // so the file is complete when opened.
            using (var fileStream = new FileStream(tempPath, FileMode.Create, FileAccess.Write))
            {
                stream.CopyTo(fileStream);
            }

            // UseShellExecute lets the shell open the PDF with whatever program is associated with
            // the extension.
            Process.Start(new ProcessStartInfo(tempPath) { UseShellExecute = true });
        }

        private void OnRefreshClick(object sender, RoutedEventArgs e)
        {
            Refresh();
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            // Each row's button carries its Scales item as DataContext, which is how these
            // handlers find the target scale.
            var button = sender as Button;

            var addPage = new AddScalePage(button.DataContext as Scales);

            if (addPage.ShowDialog() == true)
            {
                // The list is rebound to a fresh query, then Refresh replaces it again with the
                // IP-sorted list and rechecks every connection.
                ScalesList.ItemsSource = null;
                using (var context = new SQLiteDBContext()) ScalesList.ItemsSource = context.Scales.ToList();

                Refresh();
            }
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var item = (button.DataContext as Scales);

            // Nothing is deleted unless the user answers Yes to the confirmation that names the
            // IP.
            if (System.Windows.MessageBox.Show($"ნამდვილად გსურთ წაშლა? {item.IP}", "ყურადღება", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                using SQLiteDBContext context = new SQLiteDBContext();
                // The row's Scales object came from an earlier context; this new context removes
                // it, and SaveChanges writes the deletion before the list is reloaded.
                context.Remove(item);
                context.SaveChanges();                
                ScalesList.ItemsSource = null;
                ScalesList.ItemsSource = context.Scales.ToList();

                Refresh();
            }
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            var addPage = new AddScalePage();

            // Only a dialog result of true reloads; cancelling or closing leaves the list as it
            // was.
            if (addPage.ShowDialog() == true)
            {
                ScalesList.ItemsSource = null;
                using (var context = new SQLiteDBContext()) ScalesList.ItemsSource = context.Scales.ToList();
                Refresh();
            }
        }

        private void OpenTemplateManager(object sender, RoutedEventArgs e)
        {
            // Opened modelessly here, unlike at first startup where the same page is shown
            // modally.
            var page = new ColumnBindingPage();

            page.Show();
        }

        private async void OnKeyboardClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var scale = (button.DataContext as Scales);

            if (scale != null)
            {
                // The row's cached status is not relied on; connectivity is rechecked before the
                // binding dialog opens, and an unreachable scale gets only an error message.
                if (await ScaleConnection.CheckConnections(scale.IP))
                {
                    new QuickButtonsBindingPage(scale) { WindowStartupLocation = WindowStartupLocation.CenterScreen }.ShowDialog();
                }
                else
                {
                    System.Windows.MessageBox.Show($"კავშირი შემდეგ სასწორთან {scale.IP} დაკარგულია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
        }

        // Hook into the WndProc method to intercept system menu clicks
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle exists only from this point on, so the hook and the system-menu
            // changes cannot be made earlier, such as in the constructor.
            base.OnSourceInitialized(e);

            // Access the window handle
            var source = (HwndSource)PresentationSource.FromVisual(this);

            // Add the WndProc hook
            source.AddHook(WndProc);

            // Get the system menu handle
            WindowInteropHelper helper = new WindowInteropHelper(this);
            IntPtr sysMenuHandle = GetSystemMenu(helper.Handle, false);

            // Adds a separator and then the logs item with SYSMENU_LOGS_ID; the ampersand marks
            // the following character as the menu access key.
            AppendMenu(sysMenuHandle, MF_SEPARATOR, 0, string.Empty); // Separator
            AppendMenu(sysMenuHandle, MF_STRING, SYSMENU_LOGS_ID, "&აღრიცხვის ჟურნალი");
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Handle WM_SYSCOMMAND messages 

            if (msg == WM_SYSCOMMAND)
            {
                // Only the logs command is acted on, and its dialog opens modally from inside
                // message handling.
                if ((int)wParam == SYSMENU_LOGS_ID)
                {
                    var logsPage = new VelbeVo.Utils.LogsPage();
                    logsPage.ShowDialog();
                }
            }

            // handled is left false and zero is returned, so every system command, including the
            // logs one, still reaches default processing.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Measures time since the first click of the current unlock sequence; together with
        /// _countClicks it implements the five-clicks-in-five-seconds gesture.
        /// </summary>
        Stopwatch stopWatch = new Stopwatch();
        int _countClicks;

        private void TextBlock_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Start does nothing on a running stopwatch, so elapsed time counts from the first
            // click; after Reset the stopwatch is stopped, and the next click starts it from zero.
            stopWatch.Start();
            TimeSpan ts = stopWatch.Elapsed;
            // A click five or more seconds after the first resets the sequence. That click is not
            // counted, because ts still holds the old elapsed time, so the following click begins
            // a new sequence.
            if (ts.TotalSeconds >= 5)
            {
                _countClicks = 0;
                stopWatch.Reset();
            }
            // Example: clicks at 0, 1, 2, 3 and 4 seconds bring the count to 5 and open the
            // password dialog; a fifth click at 5 seconds or later restarts the sequence instead.
            if (ts.TotalSeconds < 5 && _countClicks < 5)
            {
                _countClicks++;

                if (_countClicks == 5)
                {
                    // Both outcomes reset the counter and the stopwatch, so any further attempt
                    // needs five new clicks.
                    if (new AdminPassword().ShowDialog() == true)
                    {
                        System.Windows.MessageBox.Show("ადმინისტრატორის რეჟიმი ჩართულია", "შეტყობინება", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        adminExitBtn.Visibility = Visibility.Visible;
                        bindButton.Visibility = Visibility.Visible;
                        bordBindButton.Visibility = Visibility.Visible;
                        _IsAdmin = true;
                        _countClicks = 0;
                        stopWatch.Reset();
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("პაროლი არასწორეა", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Hand);
                        _countClicks = 0;
                        stopWatch.Reset();
                    }
                    // Refresh reapplies row styling so connected scales pick up the current admin
                    // visibility.
                    Refresh();
                }
            }
        }

        private void TextBlock_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the text block cancels a partial sequence, so all five clicks must land
            // without the pointer leaving it.
            _countClicks = 0;
            stopWatch.Reset();
        }

        private void OnAdminExitClick(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before Refresh so the rerun checks hide admin-only parts of
            // connected rows.
            _IsAdmin = false;
            Refresh();
            adminExitBtn.Visibility = Visibility.Collapsed;
            bindButton.Visibility = Visibility.Collapsed;
            bordBindButton.Visibility = Visibility.Collapsed;
        }

        private async void OnBackupClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;

            var scale = (button.DataContext as Scales);

            if (await ScaleConnection.CheckConnections(scale.IP))
            {
                var displayFiles = new ChooseBackupFiles();
                // The shared file-chooser dialog is relabelled for saving; its single-file
                // checkbox stays visible and decides the output layout.
                displayFiles.acceptButton.Content = "შენახვა";

                if (displayFiles.ShowDialog() == true)
                {
                    if (!displayFiles.Files.Any(o => o.Checked))
                    {
                        System.Windows.MessageBox.Show($"ფაილი არ არის მონიშნული", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Hand);
                        // With nothing checked, the handler runs again from the start, repeating
                        // the connection check and reopening the chooser, and this call returns.
                        OnBackupClick(sender, e);
                        return;
                    }

                    var dialog = new VistaFolderBrowserDialog() { ShowNewFolderButton = true };

                    var result = dialog.ShowDialog();

                    if (result == true)
                    {
                        string selectedFilePath = dialog.SelectedPath;

                        // Keys are the checked DigiFile values in chooser order; each value
                        // collects that file's records as hex strings.
                        Dictionary<DigiFile, List<string>> dictForFile = new Dictionary<DigiFile, List<string>>();

                        foreach (var item in displayFiles.Files)
                        {
                            if (item.Checked)
                            {
                                dictForFile.Add(item.DigiFile, new List<string>());
                            }
                        }

                        foreach (var dictItem in dictForFile)
                        {
                            // A failed read ends the whole backup before anything is written,
                            // because all writes happen only after every file has been read.
                            if (!new DigiClient().Get(scale.IP, dictItem.Key, out byte[][] bytes))
                            {
                                System.Windows.MessageBox.Show($"{dictItem.Key} ფაილის წაკითხვა ვერ მოხერხდა, სარეზერვო კოპია არ გაკეთებულა", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            foreach (var byteItem in bytes)
                            {
                                // Each record becomes lowercase hex with two characters per byte;
                                // for example, bytes 0x0A and 0xFF become "0aff", and the
                                // builder's capacity is exactly that length.
                                StringBuilder sb = new StringBuilder(byteItem.Length * 2);
                                foreach (var b in byteItem)
                                {
                                    sb.AppendFormat("{0:x2}", b);
                                }

                                dictItem.Value.Add(sb.ToString());
                            }
                        }

                        if (displayFiles.IsSingleFile)
                        {
                            File.WriteAllText(System.IO.Path.Combine(selectedFilePath, $"{scale.IP.Replace(".", "_")}_FullBackup.json"), JsonConvert.SerializeObject(dictForFile));
                        }

                        else
                        {
                            foreach (var dictItem in dictForFile)
                            {
                                // Otherwise each file gets its own JSON with a one-entry
                                // dictionary of the same shape, named by its numeric DigiFile
                                // value in two-digit uppercase hex, so a value of 26 gives
                                // _Backup_1A.json.
                                File.WriteAllText(System.IO.Path.Combine(selectedFilePath, $"{scale.IP.Replace(".", "_")}_Backup_{(int)dictItem.Key:X2}.json"),
                                    JsonConvert.SerializeObject(new Dictionary<DigiFile, List<string>>()
                                    {
                                        { dictItem.Key, dictItem.Value}
                                    }));
                            }
                        }

                        System.Windows.MessageBox.Show($"სარეზერვო კოპია გაკეთებულია", "შეტყობინება", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show($"კავშიტი შემდეგ სასწორთან {scale.IP} დაკარგულია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private async void OnUploadClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var scale = (button.DataContext as Scales);

            if (await ScaleConnection.CheckConnections(scale.IP))
            {
                // Several backup files may be picked; each one is decoded and sent in full before
                // the next is read.
                var dialog = new OpenFileDialog();
                dialog.Multiselect = true;

                if (dialog.ShowDialog() == true)
                {
                    foreach (var filePath in dialog.FileNames)
                    {
                        var strData = File.ReadAllText(filePath);

                        Dictionary<DigiFile, List<string>> result = new Dictionary<DigiFile, List<string>>();

                        // Expects the shape written by backup, either layout: DigiFile keys
                        // mapping to lists of hex strings, one string per record.
                        var deser = JsonConvert.DeserializeObject<Dictionary<DigiFile, List<string>>>(strData);

                        foreach (var item in deser)
                        {
                            List<byte[]> bytes = new List<byte[]>();

                            foreach (var fileItem in item.Value)
                            {
                                // Takes every even index and parses the two characters found there
                                // as base 16, reversing the backup encoding; "0aff" yields indices
                                // 0 and 2, giving bytes 0x0A and 0xFF.
                                var res = Enumerable.Range(0, fileItem.Length)
                                     .Where(x => x % 2 == 0)
                                     .Select(x => Convert.ToByte(fileItem.Substring(x, 2), 16))
                                     .ToArray();

                                bytes.Add(res);
                            }

                            // Each file on the scale is cleared before the decoded records are
                            // added, so the upload replaces that file's contents rather than
                            // merging with them.
                            new DigiClient().Clear(scale.IP, item.Key);
                            new DigiClient().Add(scale.IP, item.Key, bytes.ToArray());
                        }
                    }

                    // Shown once, after all selected backup files have been processed.
                    System.Windows.MessageBox.Show($"სარეზერვო კოპია ატვირთულია სასწორში", "შეტყობინება", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
            else
            {
                System.Windows.MessageBox.Show($"კავშიტი შემდეგ სასწორთან {scale.IP} დაკარგულია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private async void OnClearClick(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var scale = (button.DataContext as Scales);

            if (await ScaleConnection.CheckConnections(scale.IP))
            {
                var displayFiles = new ChooseBackupFiles();
                // Same chooser as backup, relabelled for deletion, with the single-file option
                // hidden because nothing is written to disk.
                displayFiles.singleFileCheckbox.Visibility = Visibility.Hidden;
                displayFiles.acceptButton.Content = "წაშლა";

                if (displayFiles.ShowDialog() == true)
                {
                    if (!displayFiles.Files.Any(o => o.Checked))
                    {
                        System.Windows.MessageBox.Show($"ფაილი არ არის მონიშნული", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Hand);
                        // As in backup, an empty selection restarts the handler from the
                        // connection check.
                        OnClearClick(sender, e);
                        return;
                    }

                    // Only the keys are used here; the lists stay empty and the dictionary just
                    // gathers the checked files.
                    Dictionary<DigiFile, List<string>> dictForFile = new Dictionary<DigiFile, List<string>>();

                    foreach (var item in displayFiles.Files)
                    {
                        if (item.Checked)
                        {
                            dictForFile.Add(item.DigiFile, new List<string>());
                        }
                    }

                    foreach (var dictItem in dictForFile)
                    {
                        // Files are cleared one at a time with a notice after each, so several
                        // checked files produce several message boxes.
                        new DigiClient().Clear(scale.IP, dictItem.Key);
                        System.Windows.MessageBox.Show($"{dictItem.Key} წაშლილია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show($"კავშიტი შემდეგ სასწორთან {scale.IP} დაკარგულია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void OpenSopName(object sender, RoutedEventArgs e)
        {
            var page = new ShopNamePage();

            if (page.ShowDialog() == true)
            {
                // The new name is saved and shown before any scale is contacted, so it persists
                // locally even if no scale can be updated.
                Settings.Default.ShopName = page.shopName.Text;
                Settings.Default.Save();
                selectedName.Text = Settings.Default.ShopName;

                using var context = new SQLiteDBContext();
                // GetMachines splits the stored scales into reachable and unreachable lists using
                // this context.
                var (available, unavailable) = DirectoryListener.GetMachines(context);

                var notAvailableList = unavailable.Select(x => x.IP).ToList();

                // The prompt is inserted as the first element, so a count above one means at least
                // one scale was unreachable; when every scale is reachable, no question is asked.
                notAvailableList.Insert(0, $"შემდეგ IP მისამართებზე სასწორებთან დაკავშირება ვერ მოხდა. გსურთ გამოტოვოთ შემდეგი სასწორები ?{Environment.NewLine}");

                if (notAvailableList.Count > 1 && System.Windows.MessageBox.Show(string.Join(Environment.NewLine, notAvailableList), "ფრთხილად!", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
                {
                    // Answering No reopens the name dialog from the start with null arguments,
                    // which this handler never reads; the name already saved stays unless it is
                    // changed there.
                    OpenSopName(null, null);
                    return;
                }

                // With no reachable scale, the name stays saved locally and nothing is sent.
                if (available.Count == 0)
                {
                    return;
                }

                foreach (Scales scales in available)
                {
                    var digiClient = new DigiClient();
                    // Each reachable scale has its ShopName data cleared before the new record is
                    // added, with Name1 taken from the label just set from settings, so the scale
                    // ends up holding only the new name.
                    digiClient.SimplyClear<ShopName>(scales.IP);
                    digiClient.SimplyAdd(scales.IP, new ShopName() { Name1 = selectedName.Text });
                }
            }
        }
    }
}
