// The fields for MainPage.xaml's x:Name elements, as the Silverlight build declares them.
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace aggregatesTest_contextMenu
{
    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal RadGridView GridDataClients;
    }
}
