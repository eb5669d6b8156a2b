/*
 * Shows the stored ShopName setting in a text box, and on save sets a true DialogResult, which
 * closes the dialog.
 */
using VelbeVo.Properties;
using System.Windows;
using System.Windows.Controls;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for ShopNamePage.xaml
    /// </summary>
    public partial class ShopNamePage : Window
    {
        public ShopNamePage()
        {
            InitializeComponent();
            shopName.Text = Settings.Default.ShopName;
        }

        private void SaveName_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
