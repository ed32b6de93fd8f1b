/*
 * Adds or removes aggregate footers on a RadGridView column when a context-menu item is clicked.
 * The item's header text picks the aggregate kind, and its checked state decides whether that
 * aggregate is added or removed, after which the item is flipped to match. Column footers are
 * switched on before any change and switched off once the grid reports no aggregate results.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace aggregatesTest_contextMenu
{
    public partial class AggregationFactory
    {
        /// <summary>
        /// The third argument is used both as the column's unique name for the lookup and as the
        /// SourceField that the new aggregate reads.
        /// </summary>
        public static void SetSubTotalForColumn(Telerik.Windows.Controls.RadGridView grid, Telerik.Windows.Controls.RadMenuItem item, string uniqueColumnNameAndSourceField)
        {

            if (!grid.ShowColumnFooters)
                grid.ShowColumnFooters = true;


            if (!item.IsChecked)
            {
                AddAggregationToGrid(grid, GetAggregation(Convert.ToString(item.Header), uniqueColumnNameAndSourceField), uniqueColumnNameAndSourceField);
                item.IsChecked = true;
            }
            else
            {
                RemoveAggregationFromGrid(grid, Convert.ToString(item.Header), uniqueColumnNameAndSourceField);
                item.IsChecked = false;

                // This is checked after the removal, so footers are hidden only when the grid
                // reports no aggregate results left.
                if (grid.AggregateResults.Count == 0)
                    grid.ShowColumnFooters = false;

            }
        }

        static void AddAggregationToGrid(Telerik.Windows.Controls.RadGridView grid, AggregateFunction aggregation, string uniqueColumnName)
        {
            grid.Columns[uniqueColumnName].AggregateFunctions.Add(aggregation);
        }

        static void RemoveAggregationFromGrid(Telerik.Windows.Controls.RadGridView grid, string functionName, string uniqueColumnName)
        {
            var functions = grid.Columns[uniqueColumnName].AggregateFunctions;
            // Matches on FunctionName, which GetAggregation sets to the menu header text. First
            // throws if the column has no aggregate with that name, and only the first of any
            // duplicates is removed.
            functions.Remove(functions.First(f => f.FunctionName == functionName));
        }
       


        static AggregateFunction GetAggregation(string functionName, string sourceField)
        {

            switch (functionName)
            {
                // Header text must match these names exactly, and any other text yields null. The
                // two-decimal format shows 1234.5 as 1,234.50.
                case "Average": return new AverageFunction() { Caption = functionName + " : ", ResultFormatString = "{0:#,###.00}", FunctionName = functionName, SourceField = sourceField };
                // Count gets no SourceField because it counts items instead of reading a value,
                // and it uses a whole-number format.
                case "Count": return new CountFunction() { Caption = functionName + " : ", ResultFormatString = "{0:#,###}", FunctionName = functionName };
                case "Max": return new MaxFunction() { Caption = functionName + " : ", ResultFormatString = "{0:#,###.00}", FunctionName = functionName, SourceField = sourceField };
                case "Min": return new MinFunction() { Caption = functionName + " : ", ResultFormatString = "{0:#,###.00}", FunctionName = functionName, SourceField = sourceField };
                case "Sum": return new SumFunction() { Caption = functionName + " : ", ResultFormatString = "{0:#,###.00}", FunctionName = functionName, SourceField = sourceField };
            }

            return null;
        }

    }
}
