/*
 * WPF user control with no code-behind logic; its layout lives in XAML.
 */
using System.Windows.Controls;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// WelcomeBanner
    /// </summary>
    public partial class WelcomeBanner : UserControl
    {
        public WelcomeBanner()
        {
            InitializeComponent();
        }
    }
}
