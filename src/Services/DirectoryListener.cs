/*
 * Watches a chosen folder and loads product files from it into every reachable scale.
 * StartListener first processes files already present, then arms a FileSystemWatcher whose Created
 * events feed the same ProcessPath routine. ProcessPath reads the selected provider from settings,
 * checks connectivity through GetMachines, parses the file with the parser that matches provider
 * and extension, clears and refills each reachable scale, and moves the file into the LogFiles
 * backup folder. The static backup path and watcher are shared between these calls, and DBLogger
 * writes driver messages to the log table.
 */
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using VelbeVo.Common;
using VelbeVo.Data;
using VelbeVo.Extensions;
using VelbeVo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Data;
using System.Windows;
using Group = DIGISM.Models.Group;
using Section = DIGISM.Models.Section;

namespace VelbeVo.Services;




/// <summary>
/// Opens and disposes a new context on each call and stores the text as additional info, with a
/// fixed action and file name and a null error name.
/// </summary>
internal class DBLogger : ILogger
{
    public void Log(string text)
    {
        using var ctx = new SQLiteDBContext();
        var common = new CommonFunctions(ctx);
        common.LogAction("DIGI_Driver_Log", null, "driver", text);
    }
}

public static class DirectoryListener
{
    /// <summary>
    /// Set by StartListener before any validation and read by the watcher handler and ProcessPath:
    /// the LogFiles folder under the working directory as it was when StartListener last ran.
    /// </summary>
    private static string _backupFolderPath;

    public static bool StartListener(string path, out string message)
    {
        var backupFolderPath = Path.Combine(Directory.GetCurrentDirectory(), "LogFiles");
        _backupFolderPath = backupFolderPath;

        // Choosing the backup folder itself is refused, because processed files are copied into
        // it.
        if (String.Equals(path, backupFolderPath, StringComparison.OrdinalIgnoreCase))
        {
            message = "ამ ფოლდერის მონიშვნა აკრძალულია";
            return false;

        }

        if (!Directory.Exists(path))
        {
            message = "ამორჩეული ფოლდერი არ არსებობს";
            return false;
        }

        if (!Directory.Exists(backupFolderPath))
        {
            Directory.CreateDirectory(backupFolderPath);
        }


        // Existing files are processed one after another on the calling thread before watching
        // starts; only top-level files are read here, though the watcher below also covers
        // subfolders.
        foreach (var file in Directory.GetFiles(path))
        {
            ProcessPath(file);
        }
        // A second start drops the earlier watcher, so only one folder is watched at a time.
        if (watcher != null)
        {
            watcher.Created -= Watcher_Changed;
            watcher.Dispose();
        }


        // Only Created events are handled, so a file overwritten in place or renamed into the
        // folder is not picked up.
        watcher = new FileSystemWatcher();
        watcher.Path = path;
        watcher.IncludeSubdirectories = true;

        // Add event handlers.
        watcher.Created += Watcher_Changed;

        // Begin watching.
        watcher.EnableRaisingEvents = true;

        message = null;
        return true;
    }


    private static FileSystemWatcher watcher;

    private static void Watcher_Changed(object sender, FileSystemEventArgs e)
    {
        // files copied into LogFiles are not read again when LogFiles lies inside the watched folder
        if (e.ChangeType == WatcherChangeTypes.Created && !e.FullPath.StartsWith(_backupFolderPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            ProcessPath(e.FullPath);
    }


    /// <summary>
    /// Checks every stored scale concurrently and blocks until all checks finish; Task.WhenAll
    /// keeps the input order, so response[i] belongs to machines[i].
    /// </summary>
    public static (List<Scales> reached, List<Scales> notReached) GetMachines(SQLiteDBContext ctx)
    {
        var machines = ctx.Scales.ToList();

        var valid = new List<Scales>();
        var invalid = new List<Scales>();

        var response = Task.WhenAll(machines.Select(x => ScaleConnection.CheckConnections(x.IP))).Result;

        for (int i = 0; i < response.Length; i++)
        {
            if (response[i])
                valid.Add(machines[i]);
            else
                invalid.Add(machines[i]);
        }

        return (valid, invalid);
    }

    private static void ProcessPath(string fullPath)
    {
        var selectedProvider = VelbeVo.Properties.Settings.Default?.SelectedProvider;

        if (selectedProvider == null)
            return;

        // Shared by all four branches for files with too many entries: it shows an error box and
        // logs the path and provider, leaving the file in place.
        void ShowInfoExceedingEntries()
        {
            MessageBox.Show("ფაილი დაზიანებულია" + Environment.NewLine + fullPath + Environment.NewLine + "ამოიღეთ მოცემული ფაილი დირექტორიიდან", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Error);
            new DBLogger().Log("ჩანაწერების რაოდენობა აღემატება დაშვებულს. მაქსიმალური რაოდენობა არის 6500 ჩანაწერი " + fullPath + " " + selectedProvider);
        }

        try
        {
            Task.Delay(1000).Wait();

            var extension = Path.GetExtension(fullPath);
            bool excelFile = extension.Equals(".xls", StringComparison.OrdinalIgnoreCase);
            bool excelFileX = extension.Equals(".xlsx", StringComparison.OrdinalIgnoreCase);

            bool csv = extension.Equals(".csv", StringComparison.OrdinalIgnoreCase);
            bool datFile = extension.Equals(".dat", StringComparison.OrdinalIgnoreCase);
            bool txtFile = extension.Equals(".txt", StringComparison.OrdinalIgnoreCase);

            using var ctx = new SQLiteDBContext();

            // Only the EXCEL branch uses these column bindings; this is null when no row has the
            // selected provider.
            var bindSettings = ctx.ParseExcelConfiguration.FirstOrDefault(x => x.Provider == selectedProvider);
            var (validMachines, invalidMachines) = GetMachines(ctx);
            var notReachedMachines=invalidMachines.Select(x=>x.IP).ToList();

            // The heading goes in at index 0, so a count above one means at least one scale
            // failed: with two unreachable scales the list holds three lines.
            notReachedMachines.Insert(0, $"შემდეგ IP მისამართებზე სასწორებთან დაკავშირება ვერ მოხდა. გსურთ გამოტოვოთ შემდეგი სასწორები ?{Environment.NewLine}");

            // Answering No runs ProcessPath again for the same file, which waits and re-checks
            // every scale; Yes carries on with the reachable scales only.
            if(notReachedMachines.Count> 1 && MessageBox.Show(string.Join(Environment.NewLine,notReachedMachines),"ფრთხილად!",MessageBoxButton.YesNo,
                MessageBoxImage.Exclamation) == MessageBoxResult.No)
            {
                ProcessPath(fullPath);
                return;
            }

            // With no reachable scale the method returns quietly: the file stays in the folder and
            // no message or log entry follows.
            if(validMachines.Count == 0)
                return;

            var log = new DBLogger();

            FileParser parser = new FileParser(log);
            bool success = false;
            // The branch depends on provider name and file extension together; a pairing that
            // matches none of them leaves success false, and the file is reported as invalid
            // below.
            if (selectedProvider == "DIGI" && (datFile || txtFile))
            {
                var sis = parser.ParseSis(fullPath);
                var plus = sis.GetPlus();
                // The limit is inclusive: 6499 entries load, while 6500 are refused before any
                // scale is touched.
                if (plus.Count() >= 6500)
                {
                    ShowInfoExceedingEntries();
                    return;
                }
                // Each scale is cleared and refilled one table at a time, PLU, then sections, then
                // groups; a throw midway leaves that scale partly loaded and later scales
                // untouched.
                foreach (var machine in validMachines)
                {
                    var client = new DigiClient(log);
                    client.SimplyClear<PLU>(machine.IP);
                    foreach (var plu in plus)
                    {
                        client.SimplyAdd(machine.IP, plu);
                    }

                    client.SimplyClear<Section>(machine.IP);
                    foreach (var section in sis.GetSections())
                        client.SimplyAdd(machine.IP, section);


                    client.SimplyClear<Group>(machine.IP);
                    foreach (var group in sis.GetGroups())
                        client.SimplyAdd(machine.IP, group);
                }

                success = true;

            }
            else if (selectedProvider == "Universal C" && txtFile)
            {
                var products = parser.ParseAlcor(fullPath).ToList();

                if (products.Count >= 6500)
                {
                    ShowInfoExceedingEntries();
                    return;
                }
                foreach (var machine in validMachines)
                {
                    // Unlike the DIGI branch, this client gets no logger, and only the PLU table
                    // is replaced.
                    var client = new DigiClient(null);

                    client.SimplyClear<PLU>(machine.IP);

                    foreach (var product in products)
                    {

                        client.SimplyAdd(machine.IP, product.GetPLU());
                    }
                }
                success = true;
            }
            else if (selectedProvider == "Universal S" && txtFile)
            {
                var products = parser.ParseShtrixM(fullPath).ToList();

                if (products.Count >= 6500)
                {
                    ShowInfoExceedingEntries();
                    return;
                }
                foreach (var machine in validMachines)
                {
                    var client = new DigiClient(null);

                    client.SimplyClear<PLU>(machine.IP);

                    foreach (var product in products)
                    {
                        client.SimplyAdd(machine.IP, product.GetPLU());
                    }
                }
                success = true;
            }

            else if (selectedProvider == "EXCEL" && (excelFile || excelFileX))
            {
                var products = parser.ParseExcel(fullPath, bindSettings, excelFile).ToList();

                if (products.Count >= 6500)
                {
                    ShowInfoExceedingEntries(); return;
                }

              

                foreach (var machine in validMachines)
                {
                    var client = new DigiClient(null);

                    client.SimplyClear<PLU>(machine.IP);

                    foreach (var product in products)
                    {
                        
                        client.SimplyAdd(machine.IP, product.GetPLU());
                    }
                }
                success = true;
            }

            // Backup files created more than 27 days ago are deleted after every file that gets
            // this far, whether or not it loaded.
            var directoryInfo = new DirectoryInfo(Path.Combine(Directory.GetCurrentDirectory(), "LogFiles"));
            FileInfo[] files = directoryInfo.GetFiles().OrderBy(p => p.CreationTime).ToArray();
            foreach (FileInfo file in files)
            {
                if ((DateTime.Now - file.CreationTime).TotalDays > 27)
                {
                    System.IO.File.Delete(file.FullName);
                }
            }
            if (success)
            {
                // The backup name puts day, month, two-digit year, hour, minute and second, each
                // followed by an underscore, in front of the original file name.
                var newName = _backupFolderPath + @"\" + DateTime.Now.ToString("dd_MM_yy_HH_mm_ss_") + Path.GetFileName(fullPath);
                // Copy does not overwrite, so two files of the same name in one second make it
                // throw; the catch then reports an error and the original stays in place.
                System.IO.File.Copy(fullPath, newName);
                System.IO.File.Delete(fullPath);



                new DBLogger().Log("COMPLETED - " + fullPath);
                MessageBox.Show("ჩაწერა წარმატებულია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                // Reached when no branch matched the provider and extension; the file stays in the
                // folder.
                MessageBox.Show("არასწორი ფაილი" + Environment.NewLine + fullPath + Environment.NewLine + "ამოიღეთ მოცემული ფაილი დირექტორიიდან", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Error);
                new DBLogger().Log("არასწორი ფაილი " + fullPath + " " + selectedProvider);
            }
        }
        catch (Exception ex)
        {

            

            // Any exception, whether from connectivity checks, parsing, scale calls or file moves,
            // ends here with the same message and a log entry holding the exception text.
            MessageBox.Show("ფაილი დაზიანებულია" + Environment.NewLine + fullPath + Environment.NewLine + "ამოიღეთ მოცემული ფაილი დირექტორიიდან", "შეცდომა", MessageBoxButton.OK, MessageBoxImage.Error);
            new DBLogger().Log(ex.Message + " " + fullPath + " " + selectedProvider);
        }
    }
}
