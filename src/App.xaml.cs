using System.Windows;

namespace Factorizator
{
    public partial class App : Application
    {
    }
}
