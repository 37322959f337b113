/*
 * Fills the finishing page from a ProcessFinishEventArg: it shows the message, lists exception
 * messages only when there are any, and binds the finish actions.
 */
using Kingdee.K3.Setup.Fx;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// SetupFinishedPage.xaml 的交互逻辑
    /// </summary>
    public partial class SetupFinishedPage : UserControl
    {
        public SetupFinishedPage()
        {
            InitializeComponent();
        }

        public void SetFinishedMessage(ProcessFinishEventArg e)
        {
            this.txtMessage.Text = e.Message;

            if (e.Exceptions.Count > 0)
            {
                this.txtError.Visibility = System.Windows.Visibility.Visible;
                // Each exception becomes an anonymous object with a Message property to match the
                // icErrors template binding.
                this.icErrors.ItemsSource = e.Exceptions.Select(o => new { Message = o.Message }).ToList();
            }

            // WPF needs Items empty before ItemsSource is assigned.
            this.icActions.Items.Clear();
            this.icActions.ItemsSource = e.FinishActions;
        }
    }
}
