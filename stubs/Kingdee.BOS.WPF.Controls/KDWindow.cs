// Stand-in for the vendor's WPF controls library (Kingdee.BOS.WPF.Controls), which can't be had:
// KDWindow is a plain WPF window, the base class SimpleMainWindow takes.
namespace Kingdee.BOS.WPF.Controls
{
    public class KDWindow : System.Windows.Window
    {
    }
}
