/*
 * Shows a modal message box with only an OK button and an exclamation icon.
 */
using System.Windows;

namespace VelbeVo.Services
{
    internal static class NativeMethods
    {
        public static void ErrorMessageShow(string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
    }
}
