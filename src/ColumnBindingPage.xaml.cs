/*
 * Lets the user pick a stored Excel parse template and pass it to
 * CommonFunctions.ParseColumnBinding. One context, living as long as the window, both fills the
 * list and does the save.
 */
using VelbeVo.Common;
using VelbeVo.Data;
using VelbeVo.Models;
using System.Linq;
using System.Windows;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for ColumnBindingPage.xaml
    /// </summary>
    public partial class ColumnBindingPage : Window
    {
        private readonly SQLiteDBContext _context = new SQLiteDBContext();

        public ColumnBindingPage()
        {
            InitializeComponent();
            templates.ItemsSource = _context.ParseExcelConfiguration.ToList();
            // Preselects the first template. If the table is empty nothing gets selected, the
            // pattern check in OnSaveClick fails, and Save does nothing.
            templates.SelectedIndex = 0;
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            if (templates.SelectedItem is ParseConfiguration configuration)
            {
                new CommonFunctions(_context).ParseColumnBinding(configuration);
                MessageBox.Show("შაბლონი შენახულია", "შეტყობინება", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
    }
}
