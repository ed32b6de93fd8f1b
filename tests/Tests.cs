/*
 * Runs the app on the imitated runtime and checks two things. An error passed through Deliver must
 * be written out as a page script. Clicking items in the column header menus must add or remove
 * footer totals.
 */
#:project ../src/aggregatesTest_contextMenu.csproj
#:package xunit.v3@3.2.2
using System.Windows;
using System.Windows.Controls;
using aggregatesTest_contextMenu;
using Telerik.Windows.Controls;
using Xunit;

public class PageTests
{
    readonly App app = new App();
    readonly RadGridView grid;

    public PageTests()
    {
        app.Start();
        grid = (RadGridView)((Grid)((UserControl)app.RootVisual).Content).Children[0];
    }

    RadMenuItem Click(string column, string header)
    {
        var menu = RadContextMenu.GetContextMenu((UIElement)grid.Columns[column].Header);
        var item = menu.Items.First(i => (string)i.Header == header);
        app.Deliver(() => menu.Click(item));
        return item;
    }

    [Fact]
    public void UnhandledErrorIsReportedToThePage()
    {
        var error = new StringWriter();
        Console.SetError(error);
        app.Deliver(() => throw new Exception("say \"hi\" C:\\x\nend"));
        // The message must be kept inside a JavaScript string: the test expects its double quotes
        // as single quotes, the backslash doubled and the newline written as \n.
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application say 'hi' C:\\\\x\\nend", error.ToString());
    }

    [Fact]
    public void HeaderMenusToggleFooterTotals()
    {
        Assert.Equal(10, grid.ItemsSource.Cast<object>().Count());
        var sum = Click("NumericColumn1", "Sum");
        var count = Click("NumericColumn", "Count");
        Assert.True(grid.ShowColumnFooters);
        Assert.Equal(["Count : 10", "Sum : 450.00"], grid.AggregateResults);
        // A second click on an item unchecks it, but footers stay on while another total remains,
        // and they turn off only when the last one goes.
        Click("NumericColumn1", "Sum");
        Assert.True(grid.ShowColumnFooters);
        Assert.False(sum.IsChecked);
        Click("NumericColumn", "Count");
        Assert.False(grid.ShowColumnFooters);
        Assert.False(count.IsChecked);
    }

    [Fact]
    public void EachMenuItemGivesItsOwnTotal()
    {
        foreach (var header in new[] { "Average", "Count", "Max", "Min", "Sum" })
            Assert.True(Click("NumericColumn", header).IsChecked);
        // These are the totals of ten rows, so a sum of 45 gives the average 4.50.
        Assert.Equal(["Average : 4.50", "Count : 10", "Max : 9.00", "Min : .00", "Sum : 45.00"], grid.AggregateResults);
    }
}
