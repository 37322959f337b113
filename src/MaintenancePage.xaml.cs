/*
 * Offers maintenance choices for an existing installation. Each of its four buttons (modify,
 * repair, uninstall and update) raises a matching event, with OnRemoveAll serving the uninstall
 * button. The actual work is left to whatever handler the host has attached, and a click with no
 * subscriber does nothing. ChangeCulture refills the option titles and descriptions from the
 * Strings resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Kingdee.K3.Setup.Fx;
using System.Globalization;

namespace Kingdee.K3.Setup.UI
{
    public partial class MaintenancePage : UserControl, IChangeCulture
    {
        public MaintenancePage()
        {
            InitializeComponent();
        }

        #region 事件

        /// <summary>
        /// 删除全部
        /// </summary>
        public event EventHandler OnRemoveAll;
        
        /// <summary>
        /// 修复
        /// </summary>
        public event EventHandler OnRepair;

        /// <summary>
        /// 修改
        /// </summary>
        public event EventHandler OnModify;

        /// <summary>
        /// 升级
        /// </summary>
        public event EventHandler OnUpdate;
        #endregion

        private void bt_Modify_Click(object sender, RoutedEventArgs e)
        {
            // The null check keeps a click harmless when the host has not subscribed, and the page
            // itself is passed as the sender.
            if (OnModify != null)
                OnModify(this, new EventArgs());
        }

        private void bt_Repair_Click(object sender, RoutedEventArgs e)
        {
            if (OnRepair != null)
                OnRepair(this, new EventArgs());
        }

        private void bt_Uninstall_Click(object sender, RoutedEventArgs e)
        {
            if (OnRemoveAll != null)
                OnRemoveAll(this, new EventArgs());
        }

        public void ChangeCulture(CultureInfo culture)
        {
            // The culture argument is not read; the text comes from the Strings properties, so
            // they must already reflect the wanted culture when this runs.
            tbRemoveDesc.Text = Strings.MaintenancePage_RemoveDescription;
            tbRemoveTitle.Text = Strings.MaintenancePage_RemoveTitle;
            tbUpdateDesc.Text = Strings.MaintenancePage_UpdateDescription;
            tbUpdateTitle.Text = Strings.MaintenancePage_UpdateTitle;
            tbModifyDesc.Text = Strings.MaintenancePage_ModifyDescription;
            tbModifyTitle.Text = Strings.MaintenancePage_ModifyTitle;
            tbRepairDesc.Text = Strings.MaintenancePage_ReqairDescription;
            tbRepairTitle.Text = Strings.MaintenancePage_ReqairTitle;
        }

        private void bt_Update_Click(object sender, RoutedEventArgs e)
        {
            if (OnUpdate != null)
                OnUpdate(this, new EventArgs());
        }
    }
}
