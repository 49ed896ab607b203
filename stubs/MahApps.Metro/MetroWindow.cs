// Stand-in for the MahApps.Metro package, which NuGet does not serve here: a plain WPF window.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
