/*
 * Fills a grid with ten sample rows and passes clicks from a context menu to AggregationFactory,
 * which toggles the clicked aggregate on the column named by the menu's Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;

namespace aggregatesTest_contextMenu
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();

            List<Item> tmp = new List<Item>();

            for (int i = 0; i < 10; i++ )
            {
                // Rows hold 0 to 9 and 0 to 90 in steps of ten, so a Sum on NumericColumn1 shows
                // 450.00 and an Average on NumericColumn shows 4.50.
                tmp.Add(new Item() { NumericColumn = i , NumericColumn1 = i*10});
            }

            this.GridDataClients.ItemsSource = tmp;
        }
        //setting the aggregations for columns
        private void RadContextMenu_ItemClick(object sender, RadRoutedEventArgs e)
        {
            RadContextMenu rcMenu = (RadContextMenu)sender;
            // OriginalSource is the clicked RadMenuItem, and its Header text selects the aggregate
            // kind.
            RadMenuItem item = (RadMenuItem)e.OriginalSource;

            AggregationFactory.SetSubTotalForColumn(GridDataClients, item, Convert.ToString(rcMenu.Tag)/*this have unique column field in menu.Tag + source field for aggregation*/);
        }
    }

    public class Item
    {
        int _numericColumn;
        int _numericColumn1;

        public int NumericColumn
        {
            get { return _numericColumn; }
            set { _numericColumn = value; }
        }

        public int NumericColumn1
        {
            get { return _numericColumn1; }
            set { _numericColumn1 = value; }
        }

    }
}
