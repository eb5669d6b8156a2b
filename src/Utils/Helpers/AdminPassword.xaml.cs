/*
 * Password dialog: clicking login closes it, with DialogResult true when the entry equals
 * Constants.AdminPassword and false otherwise.
 */
using System.Windows;

namespace VelbeVo.Utils.Helpers
{
    /// <summary>
    /// Interaction logic for AdminPassword.xaml
    /// </summary>
    public partial class AdminPassword : Window
    {
        public AdminPassword()
        {
            InitializeComponent();
        }

        private void OnLoginClick(object sender, RoutedEventArgs e)
        {
            DialogResult = password.Password == Constants.AdminPassword;
        }
    }
}
