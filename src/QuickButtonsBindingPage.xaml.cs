/*
 * Builds a grid of numbered quick-key buttons for one scale and lets the user bind PLUs from a
 * searchable list to them by drag and drop. The constructor loads the scale's PLUs and key
 * bindings through the shared DigiClient, creates one ButtonContainer per grid cell and paints
 * each cell by its binding state. Drop adds a binding on the scale, and the context menu's
 * CustomDeleteCommand calls back into onRemoveRequest to remove one; both keep the container's
 * pluKeyboard, border brush and Tag in step. Clicking a bound cell or right-clicking a list item
 * opens EticketModelPage for that PLU with its group.
 */
using DIGISM;
using DIGISM.Extensions;
using DIGISM.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Internal;
using Newtonsoft.Json;
using VelbeVo.Models;
using VelbeVo.Migrations;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Button = System.Windows.Controls.Button;
using Group = DIGISM.Models.Group;

namespace VelbeVo
{
    /// <summary>
    /// Interaction logic for QuickButtonsBindingPage.xaml
    /// </summary>
    public partial class QuickButtonsBindingPage : Window
    {
        /// <summary>
        /// One container per grid cell, in creation order; the click, drop and load steps find a
        /// cell here by its Button or by its padded number.
        /// </summary>
        List<ButtonContainer> buttonContainers = new List<ButtonContainer>();
        List<PLU> _pluList = new List<PLU>();
        DigiClient digiClient = new DigiClient(Constants.GetLogger());
        /// <summary>
        /// Scale whose IP every DigiClient call in this window targets.
        /// </summary>
        Scales _scales;
        public QuickButtonsBindingPage(Scales scales)
        {
            InitializeComponent();
            _scales = scales;
            _pluList = digiClient.SimplyGet<PLU>(scales.IP);
            // Cell numbers start at 1, rows are walked from last to first and columns left to
            // right, so number 1 is the bottom-left cell; with 3 rows and 4 columns, for example,
            // the bottom row holds 1 to 4 and the top row holds 9 to 12.
            int index = 1;
            //Grid მწკრივები
            for (int i = ButtonsGrid.RowDefinitions.Count - 1; i >= 0; i--)
            {
                //Grid სვეტები
                for (int j = 0; j < ButtonsGrid.ColumnDefinitions.Count; j++)
                {
                    Border border = new Border()
                    {
                        CornerRadius = new CornerRadius(5),
                        BorderThickness = new Thickness(5),
                        BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#939496")),
                        Margin = new Thickness(1),
                    };
                    //Grid button
                    Button button = new Button()
                    {
                        Content = index.ToString(),
                        AllowDrop = true,
                        Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF")),
                        Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991")),
                        FontSize = 24,
                        BorderThickness = new Thickness(0)
                    };
                    // Every cell accepts PLU drops and clicks, and the handlers find the cell's
                    // container through the sender.
                    button.DragEnter += Button_DragEnter;
                    button.DragLeave += Button_DragLeave;
                    button.Drop += Button_Drop;
                    button.Click += Button_Click;
                    border.Child = button;
                    Grid.SetColumn(border, j);
                    Grid.SetRow(border, i);
                    ButtonsGrid.Children.Add(border);
                    var zero = "";
                    var count = index.ToString().Count();
                    // Left-pads the number with zeros to 8 characters so it can be compared with
                    // ButtonNumber below: 7 becomes 00000007 and 12 becomes 00000012, while
                    // numbers of 8 or more digits get no padding.
                    for (int a = 0; a < 8 - count; a++) 
                    { 
                        zero += "0";
                    }
                    var buttonContent = zero + index.ToString();
                    ButtonContainer container = new ButtonContainer()
                    {
                        Button = button,
                        Border = border,
                        ButtonContent = buttonContent
                    };
                    buttonContainers.Add(container);
                    // Each cell gets its own delete command whose parameter is this container, so
                    // the menu item removes only this cell's binding through onRemoveRequest.
                    MenuItem item = new MenuItem()
                    {
                        Header = "მიბმის წაშლა",
                        Command = new CustomDeleteCommand()
                        {
                            OnRemoveRequest = onRemoveRequest
                        },
                        CommandParameter = container
                    };
                    button.ContextMenu = new ContextMenu()
                    {
                        ItemsSource = new List<MenuItem>() { item }
                    };
                    index++;
                }
            }
            // Applies the scale's stored key bindings: each one is matched to cells by padded
            // number and recorded on the container, and the cell is painted as bound only when its
            // PLU is still in the loaded list; otherwise the border gets a separate brush and Tag
            // stays null.
            var buttons = digiClient.SimplyGet<DIGISM.Models.Button>(scales.IP);
            foreach (DIGISM.Models.Button button in buttons)
            {
                foreach (ButtonContainer buttonContainer in buttonContainers.Where(x => x.ButtonContent == button.ButtonNumber))
                {
                    buttonContainer.SetPluKeyboard(button);
                    if (!_pluList.Any(o => o.Id == button.PluId))
                    {
                        buttonContainer.Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFCD40"));
                        continue;
                    }
                    buttonContainer.Button.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991"));
                    buttonContainer.Button.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    // A non-null Tag marks a cell that is painted as bound; Button_DragLeave reads
                    // it to restore the right colours after a drag passes over the cell.
                    buttonContainer.Button.Tag = 1;
                }
            }
            PLUList.ItemsSource = _pluList;
        }

        /// <summary>
        /// Shows an info message when the clicked cell has no binding; otherwise it opens
        /// EticketModelPage for the bound PLU, or reports a missing item when that PLU is not in
        /// the loaded list or has no Name1.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            DIGISM.Models.Button? pluKeyboard =
                buttonContainers.FirstOrDefault(x => x.Button == sender)?.pluKeyboard;
            if (pluKeyboard == null)
            {
                MessageBox.Show("ცარიელია", "ინფორმაცია", MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else
            {
                string pluid = pluKeyboard.PluId;
                PLU? plu = _pluList.FirstOrDefault(x => x.Id == pluid);
                if (plu?.Name1 is null)
                {
                    MessageBox.Show("მიბმული საქონელი აღარ არსებობს", "ინფორმაცია", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // Groups are fetched from the scale on each click and matched with leading zeros
                // trimmed, so a group Id of 0005 matches a GroupId of 5; when nothing matches,
                // null is passed.
                EticketModelPage page = new EticketModelPage(plu, digiClient.SimplyGet<Group>(_scales.IP).FirstOrDefault(x => x.Id.TrimStart('0') == plu.GroupId.TrimStart('0')));
                page.ShowDialog();
            }
        }

        /// <summary>
        /// Starts a drag when the left button is held over a border whose DataContext is a PLU,
        /// packing the PLU under the PLU_Object format that the cell handlers check for.
        /// </summary>
        private void BorderMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && e.Source != null)
            {
                PLU? selectedItem = (sender as Border).DataContext as PLU;
                if (selectedItem is null)
                    return;

                DataObject data = new DataObject("PLU_Object", selectedItem);
                DragDrop.DoDragDrop(sender as Border, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Highlights the cell only for PLU drags; any other data leaves the cell and the effects
        /// unchanged.
        /// </summary>
        private void Button_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("PLU_Object"))
            {
                (sender as Button).Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0F9D58"));
                e.Effects = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// Restores colours after a drag leaves: bound cells (Tag set) get the bound pair, and all
        /// others get the default pair set in the constructor.
        /// </summary>
        private void Button_DragLeave(object sender, DragEventArgs e)
        {
            if ((sender as Button).Tag != null)
            {
                (sender as Button).Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991"));
                (sender as Button).Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                return;
            }
            (sender as Button).Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
            (sender as Button).Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991"));
        }

        /// <summary>
        /// Binds the dropped PLU to this cell. The new key record takes the button's Content as its
        /// ButtonNumber, which is the unpadded number such as 7. The record is added on the scale,
        /// then stored on the container, and the cell is painted as bound.
        /// </summary>
        private void Button_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("PLU_Object"))
            {
                var droppedItem = e.Data.GetData("PLU_Object") as PLU;
                DIGISM.Models.Button button = new DIGISM.Models.Button()
                {
                    ButtonNumber = (sender as Button).Content.ToString(),
                    PluId = droppedItem.Id
                };
                digiClient.SimplyAdd(_scales.IP, button);
                MessageBox.Show(droppedItem.Name1 + " " + (sender as Button).Content, "Good");
                var container = buttonContainers.First(x => x.Button == sender);
                container.SetPluKeyboard(button);
                (sender as Button).Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991"));
                (sender as Button).Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                (sender as Button).Tag = 1;
            }
        }

        /// <summary>
        /// Filters the PLU list on each key release, keeping items whose Name1 contains the text
        /// case-insensitively or whose Id contains the lowered text; the result is a new list, and
        /// _pluList is left intact.
        /// </summary>
        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            string? searchedWord = (sender as TextBox).Text.ToLower();
            if (!(searchedWord is null))
            {
                var pluItems = _pluList.Where(x => x.Name1?.ToLower()?.Contains(searchedWord) == true || x.Id.Contains(searchedWord));
                PLUList.ItemsSource = pluItems.ToList();
            }
            else
            {
                PLUList.ItemsSource = _pluList;
            }
        }

        /// <summary>
        /// Removes the cell's binding from the scale, clears it on the container and resets the
        /// brushes and Tag to the constructor's defaults; an empty cell only gets a warning.
        /// </summary>
        private void onRemoveRequest(ButtonContainer buttonContainer)
        {
            if (buttonContainer.pluKeyboard != null)
            {
                digiClient.SimplyRemove(_scales.IP, buttonContainer.pluKeyboard);
                buttonContainer.pluKeyboard = null;
                buttonContainer.Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#939496"));
                buttonContainer.Button.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                buttonContainer.Button.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#485991"));
                buttonContainer.Button.Tag = null;
                MessageBox.Show("მიბმა წარმატებით წაიშალა", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            MessageBox.Show("ცარიელია", "ყურადღება", MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// A right-click on a list item opens EticketModelPage for that PLU directly, with its
        /// group matched the same way as in Button_Click.
        /// </summary>
        private void On_BorderRightMouseDown(object sender, MouseButtonEventArgs e)
        {
            PLU? selectedItem = (sender as Border).DataContext as PLU;
            if (selectedItem is not null)
            {
                EticketModelPage page = new EticketModelPage(selectedItem, digiClient.SimplyGet<DIGISM.Models.Group>(_scales.IP).FirstOrDefault(x => x.Id.TrimStart('0') == selectedItem.GroupId.TrimStart('0')));
                page.ShowDialog();
            }
        }
    }
    /// <summary>
    /// Links one grid cell's Button and Border with its zero-padded number and the scale key record
    /// bound to it, which is null when the cell is empty.
    /// </summary>
    public class ButtonContainer
    {
        public Border? Border { get; set; }
        public Button? Button { get; set; }
        public string? ButtonContent { get; set; }
        public DIGISM.Models.Button? pluKeyboard { get; set; }
        /// <summary>
        /// Records the binding and sets the border's bound brush; callers set the button colours
        /// and Tag themselves, and the constructor overrides this border brush when the PLU is
        /// missing.
        /// </summary>
        public void SetPluKeyboard(DIGISM.Models.Button pluKeyboard_)
        {
            this.pluKeyboard = pluKeyboard_;
            Border.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E66C2C"));
        }   
    }
    /// <summary>
    /// Context-menu command that is always enabled and hands its parameter, cast to
    /// ButtonContainer, to OnRemoveRequest; a parameter that is not a container is passed on as
    /// null.
    /// </summary>
    public class CustomDeleteCommand : ICommand
    {
        public event EventHandler? CanExecuteChanged;
        public Action<ButtonContainer>? OnRemoveRequest { get; set; }
        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public void Execute(object? parameter)
        {
            ButtonContainer? viewModel = parameter as ButtonContainer;
            OnRemoveRequest?.Invoke(viewModel);
        }
    }
}
