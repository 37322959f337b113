/*
 * WPF user control whose content comes entirely from its paired XAML markup.
 */
using System.Windows.Controls;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// SetupItem
    /// </summary>
    public partial class SetupItem : UserControl
    {
        public SetupItem()
        {
            InitializeComponent();
        }
    }
}
