/*
 * Starts the app and prints the grid's row count. Each argument of the form column:item then
 * clicks that item in the column header's context menu and prints the footer totals, or "no
 * footers" when they are off.
 */
#:project src/aggregatesTest_contextMenu.csproj
using System.Windows;
using System.Windows.Controls;
using aggregatesTest_contextMenu;
using Telerik.Windows.Controls;

var app = new App();
app.Start();
var grid = (RadGridView)((Grid)((UserControl)app.RootVisual).Content).Children[0];
Console.WriteLine(grid.ItemsSource.Cast<object>().Count() + " rows");
foreach (var arg in args)
{
    var names = arg.Split(':');
    var menu = RadContextMenu.GetContextMenu((UIElement)grid.Columns[names[0]].Header);
    app.Deliver(() => menu.Click(menu.Items.First(i => (string)i.Header == names[1])));
    Console.WriteLine(arg + " -> " + (grid.ShowColumnFooters ? string.Join(", ", grid.AggregateResults) : "no footers"));
}
