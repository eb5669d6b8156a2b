/*
 * Form for adding or editing one scale. The parameterless constructor opens empty fields for a new
 * scale. The other constructor fills the fields from an existing Scales object and keeps it, so
 * Save updates that object instead of inserting a new one. Each Save creates its own database
 * context, then closes the dialog with success.
 */
using VelbeVo.Common;
using VelbeVo.Data;
using VelbeVo.Models;
using System.Windows;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for AddScalePage.xaml
    /// </summary>
    public partial class AddScalePage : Window
    {
        /// <summary>
        /// Stays null in new-scale mode; OnSaveClick uses that null to choose insert over update.
        /// </summary>
        private readonly Scales _scales;

        public AddScalePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first; without it the ip, model and comments
        /// boxes would still be null here.
        /// </summary>
        public AddScalePage(Scales scales) : this()
        {
            _scales = scales;
            ip.Text = scales.IP;
            model.Text = scales.Model;
            comments.Text = scales.Comments;
        }

        private void OnSaveClick(object sender, RoutedEventArgs e)
        {
            var common = new CommonFunctions(new SQLiteDBContext());

            if (_scales == null)
            {
                common.SaveScale(ip.Text, model.Text, comments.Text);
            }
            else
            {
                _scales.IP = ip.Text;
                _scales.Model = model.Text;
                _scales.Comments = comments.Text;
                common.UpdateScale(_scales);
            }

            DialogResult = true;
        }
    }
}
