using System.Windows;
using VelbeVo.Data;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // the database is made or brought up to date before MainWindow opens
            SQLiteDBContext.GetContext().Dispose();
            base.OnStartup(e);
        }
    }
}
