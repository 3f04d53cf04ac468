using System.Windows;

namespace Factorizator
{
    public partial class App : System.Windows.Application
    {
    }
}
