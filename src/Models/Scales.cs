/*
 * Scale entity that is also a WPF binding source. Id, IP, Model and Comments are stored in the
 * database. IsConnected, FillColor and the two visibilities are [NotMapped] screen state. Only
 * FillColor, IsVisible and IsAdmin raise PropertyChanged, so bound views refresh when those change
 * but not when the other properties do.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace VelbeVo.Models
{
    public class Scales : INotifyPropertyChanged
    {
        private Brush _fillColor;
        /// <summary>
        /// Both visibilities start as Hidden until code sets them.
        /// </summary>
        private Visibility _isVisible = Visibility.Hidden;
        private Visibility _isAdmin = Visibility.Hidden;

        [Key]
        public int Id { get; set; }
        public string IP { get; set; }
        public string Model { get; set; }
        public string Comments { get; set; }

        [NotMapped]
        public bool IsConnected { get; set; }

        [NotMapped]
        public Brush FillColor
        {
            get => _fillColor;
            set { _fillColor = value; OnPropertyChanged(); }
        }

        [NotMapped]
        public Visibility IsVisible
        {
            get => _isVisible;
            set { _isVisible = value; OnPropertyChanged(); }
        }

        [NotMapped]
        public Visibility IsAdmin
        {
            get => _isAdmin;
            set { _isAdmin = value; OnPropertyChanged(); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name, so setting FillColor raises PropertyChanged
        /// with "FillColor".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
