// Stand-in for the RadControls members the page calls; the grid computes its footer totals from its rows; Click stands in for the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Data;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        public IEnumerable ItemsSource { get; set; }
        public GridViewColumnCollection Columns { get; } = new GridViewColumnCollection();
        public bool ShowColumnFooters { get; set; }

        public List<string> AggregateResults
        {
            // This gives formatted caption-and-value strings, recomputed from every row on each
            // read. Telerik's AggregateResults instead holds AggregateResult objects.
            get { return Columns.SelectMany(c => c.AggregateFunctions).Select(f => f.Caption + string.Format(f.ResultFormatString, f.Compute(ItemsSource.Cast<object>()))).ToList(); }
        }
    }

    public class GridViewColumnCollection : List<GridViewDataColumn>
    {
        public GridViewDataColumn this[string uniqueName]
        {
            get { return Find(c => c.UniqueName == uniqueName); }
        }
    }

    public class GridViewDataColumn
    {
        public string UniqueName { get; set; }
        public object Header { get; set; }
        public List<AggregateFunction> AggregateFunctions { get; } = new List<AggregateFunction>();
    }

    public class RadContextMenu : FrameworkElement
    {
        static readonly Dictionary<UIElement, RadContextMenu> Menus = new Dictionary<UIElement, RadContextMenu>();

        public List<RadMenuItem> Items { get; } = new List<RadMenuItem>();
        public event EventHandler<RadRoutedEventArgs> ItemClick;

        /// <summary>
        /// An element with no menu set throws KeyNotFoundException here, where Telerik's
        /// attached-property getter gives null.
        /// </summary>
        public static RadContextMenu GetContextMenu(UIElement element) { return Menus[element]; }
        public static void SetContextMenu(UIElement element, RadContextMenu menu) { Menus[element] = menu; }

        public void Click(RadMenuItem item) { ItemClick(this, new RadRoutedEventArgs { OriginalSource = item }); }
    }

    public class RadMenuItem : FrameworkElement
    {
        public object Header { get; set; }
        public bool IsChecked { get; set; }
    }
}

namespace Telerik.Windows.Data
{
    public abstract class AggregateFunction
    {
        public string Caption { get; set; }
        public string FunctionName { get; set; }
        public string ResultFormatString { get; set; }

        internal abstract double Compute(IEnumerable<object> rows);
    }

    public class CountFunction : AggregateFunction
    {
        internal override double Compute(IEnumerable<object> rows) { return rows.Count(); }
    }

    public abstract class EnumerableSelectorAggregateFunction : AggregateFunction
    {
        public string SourceField { get; set; }

        internal override double Compute(IEnumerable<object> rows) { return Combine(rows.Select(r => Convert.ToDouble(r.GetType().GetProperty(SourceField).GetValue(r)))); }

        protected abstract double Combine(IEnumerable<double> values);
    }

    public class AverageFunction : EnumerableSelectorAggregateFunction
    {
        protected override double Combine(IEnumerable<double> values) { return values.Average(); }
    }

    public class MaxFunction : EnumerableSelectorAggregateFunction
    {
        protected override double Combine(IEnumerable<double> values) { return values.Max(); }
    }

    public class MinFunction : EnumerableSelectorAggregateFunction
    {
        protected override double Combine(IEnumerable<double> values) { return values.Min(); }
    }

    public class SumFunction : EnumerableSelectorAggregateFunction
    {
        protected override double Combine(IEnumerable<double> values) { return values.Sum(); }
    }
}
