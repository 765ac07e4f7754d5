/*
 * Lists pay types in a grid and lets the user add, edit and delete them through a dialog and the
 * PayType data methods. BindData fills the shared collection once, at construction. Each button
 * handler then changes the database first and mirrors that change in the same collection, so the
 * grid updates without reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace EmployeeTimePunch
{
    /// <summary>
    /// Interaction logic for wdwPayTypes.xaml
    /// </summary>
    public partial class wdwPayTypes : Window
    {
        /// <summary>
        /// Bound as the grid's ItemsSource, so adds, removals and index replacements here show in
        /// the grid directly.
        /// </summary>
        private ObservableCollection<PayType> _PayTypes;

        public wdwPayTypes()
        {
            // Must run before BindData, since dgPayTypes is only created by InitializeComponent.
            InitializeComponent();

            BindData();
        }

        private void BindData()
        {
            _PayTypes = PayType.GetList(new PayTypeQuery("PayType.disabled DESC, PayType.PayType"));

            dgPayTypes.ItemsSource = _PayTypes;
        }

        private void btnPayTypeEdit_Click(object sender, RoutedEventArgs e)
        {
            PayType _PayType = (sender as Button).DataContext as PayType;

            var dlg = new dlgPayType();
            // The dialog edits a freshly loaded copy rather than the grid's row object, so
            // cancelling leaves the displayed row unchanged.
            dlg.PayType = PayType.Load(_PayType.ID);
            if (dlg.ShowDialog() == true)
            {
                _PayType = PayType.Update(dlg.PayType);

                // Replaces by index the row whose ID matches, which the collection reports as a
                // replacement so the grid redraws that row; First throws if no row with that ID
                // remains.
                _PayTypes[_PayTypes.IndexOf(_PayTypes.Where(t => t.ID == _PayType.ID).First())] = _PayType;
            }
        }

        private void btnPayTypeDelete_Click(object sender, RoutedEventArgs e)
        {
            PayType _PayType = (sender as Button).DataContext as PayType;

            if (MessageBox.Show("Are you sure you want to delete this pay type, " + _PayType.Name + ", from the system?", "Delete Pay Type", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                try
                {
                    // The row is removed only when Delete returns true; if Delete throws, the
                    // collection and grid keep the row.
                    if (PayType.Delete(_PayType.ID))
                    {
                        _PayTypes.Remove(_PayType);
                    }
                }
                catch (Exception ex)
                {
                    if (ex.HResult == -2147467259) //foreign key violation
                    {
                        MessageBox.Show("Time entries exist for pay type " + _PayType.Name + ".  To delete a pay type you must delete all associated time entries.  You can disable the pay type by checking the disable checkbox on the pay type record.  This will prevent the pay type from showing up in the time clock system as an option, while preserving the time entries.", "Time Entries Exist", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        private void btnAddPayType_Click(object sender, RoutedEventArgs e)
        {
            PayType _PayType;
            var dlg = new dlgPayType();
            dlg.PayType = new PayType();
            if (dlg.ShowDialog() == true)
            {
                // The object returned by Insert, not the dialog's own instance, is what the grid
                // shows.
                _PayType = PayType.Insert(dlg.PayType);
                _PayTypes.Add(_PayType);
            }
        }
    }
}
