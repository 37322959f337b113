/*
 * A user control whose only code builds its XAML-defined content on construction.
 */
using System.Windows.Controls;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// KDLogo
    /// </summary>
    public partial class KDLogo : UserControl
    {
        public KDLogo()
        {
            InitializeComponent();
        }
    }
}
