/*
 * Its buttons share one click handler, which turns the button's Tag into a NavCommands value and
 * raises OnNavigate with it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Kingdee.K3.Setup.Fx;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// NavigationBar.xaml 的交互逻辑
    /// </summary>
    public partial class NavigationBar : UserControl,IChangeCulture
    {
        public NavigationBar()
        {
            InitializeComponent();
        }

        #region 事件

        public event EventHandler<NavCommandEventArgs> OnNavigate;


        #endregion

        private void CommandButtonClick(object sender, RoutedEventArgs e)
        {
            // Each button's Tag must hold the exact name of a NavCommands member; a missing Tag or
            // an unknown name throws here.
            string command = (sender as Button).Tag.ToString();
            OnNavigate.Fire<NavCommandEventArgs>(this, new NavCommandEventArgs(GetCommand(command)));
        }

        private NavCommands GetCommand(string command)
        {
            return (NavCommands)Enum.Parse(typeof(NavCommands), command);
        }

        public void ChangeCulture(CultureInfo culture)
        {
            // Only the release-notes button text is localized here.
            btnReleaseNotes.Content = Strings.NavBar_ReleaseNote;
        }
    }
}
