/*
 * Shows a read-only text summary of one PLU and its group, one field per line.
 */
using DIGISM.Models;
using System;
using System.Windows;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for EticketModelPage.xaml
    /// </summary>
    public partial class EticketModelPage : Window
    {
        public EticketModelPage(PLU plu, Group group)
        {
            InitializeComponent();
            // the scale keeps the price in tetri
            var price = double.TryParse(plu.Price, out var tetri) ? (tetri / 100).ToString("0.00") : plu.Price;

            // Price "250" parses and shows as 250 / 100 = "2.50", while a non-numeric price is
            // shown unchanged. IsSacalo is checked before IsInKg, and a null group gets fallback
            // text.
            label.Text = string.Join(Environment.NewLine,
                "ნომერი: " + plu.Id,
                "დასახელება: " + plu.Name1,
                "ფასი: " + price,
                "შტრიხკოდი: " + plu.Barcode,
                "ვარგისიანობის დღეები: " + plu.ValidDays,
                "ტიპი: " + (plu.IsSacalo ? "ცალობითი" : plu.IsInKg ? "წონითი (1 კგ)" : "წონითი (100 გ)"),
                "ჯგუფი: " + (group?.Name ?? "არ არის"));
        }
    }
}
