using System.Windows;

namespace MIDETO
{
    public partial class App : Application
    {
    }
}
