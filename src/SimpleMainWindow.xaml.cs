/*
 * Decides in InitializeWindow which setup process to run, then on Loaded either raises
 * OnStartSetup with that process type or closes itself. An upgrade needs an installed product
 * whose registry version is readable and does not start with "9.", and an uninstall needs an
 * installed product. Anything else runs the default process. Progress, prompts and closing are
 * routed through the window's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Kingdee.BOS.WPF.Controls;
using Kingdee.K3.Setup.Fx;
using Kingdee.K3.Setup.UI.Controls;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// SimpleMainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SimpleMainWindow : KDWindow, ISetupWindow, IChangeCulture
    {

        /// <summary>
        /// Set by InitializeWindow when the requested process cannot run; the Loaded handler then
        /// closes the window instead of starting setup.
        /// </summary>
        private bool DisableExecute { get; set; }
        private ProcessType ptype = ProcessType.Default;
        private WPFWindowWrapper wrapper = null;
        public SimpleMainWindow(SetupSession session)
        {
            this.SetupSession = session;
            wrapper = new WPFWindowWrapper(this);
            this.InitializeComponent();
            CurrentNavSettings = new NavigationSetting();
            WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            // InitializeWindow must run before the window loads, because the Loaded handler reads
            // DisableExecute and ptype.
            this.Loaded += new System.Windows.RoutedEventHandler(SimpleMainWindow_Loaded);
        }

        public string ProductVersion { get; set; }

        void SimpleMainWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no OnStartSetup subscriber the window also closes, so the host has to subscribe
            // before the window is shown.
            if (OnStartSetup != null && !DisableExecute)
            {
                OnStartSetup.Invoke(this, new SetupTypeEventArgs(ptype));
            }
            else
            {
                Close();
            }
        }

        public SetupSession SetupSession { get; private set; }

        /// <summary>
        /// 状态栏操作事件
        /// </summary>
        public event System.EventHandler<NavCommandEventArgs> OnNavigate;
        /// <summary>
        /// 启动安装事件
        /// </summary>
        public event System.EventHandler<SetupTypeEventArgs> OnStartSetup;
        /// <summary>
        /// 初始化向导窗口页
        /// </summary>
        /// <param name="BeInstalled">是否已安装</param>
        public void InitializeWindow(bool BeInstalled)
        {
            // Upgrade is checked first, so it takes precedence when both the upgrade and uninstall
            // session flags are set.
            if (SetupSession.Upgrade)
            {
                if (!BeInstalled)
                {
                    SetupSession.UpgradeLogger.Write(LogEntryReason.Information, "K/3 Cloud is uninstalled,Can't upgrade");
                    DisableExecute = true;
                }
                else
                {
                    // The installed version is read from the local machine registry, and an empty
                    // or whitespace value blocks the upgrade.
                    var version = RegistryHelper.Read(Microsoft.Win32.RegistryHive.LocalMachine, ConstTable.Registry.Subkey, ConstTable.Registry.CloudVersion);
                    if (string.IsNullOrWhiteSpace(version))
                    {
                        SetupSession.UpgradeLogger.Write(LogEntryReason.Information, "can't get regInfo for K/3 Cloud");
                        DisableExecute = true;
                    }
                    else
                    {
                        // For example, a version of "9.0.1" blocks the upgrade, while any other
                        // readable version selects ProcessType.Upgrade.
                        if (version.StartsWith("9."))
                        {
                            SetupSession.UpgradeLogger.Write(LogEntryReason.Information, "can't upgrade K/3 Cloud 9");
                            DisableExecute = true;
                        }
                        else
                        {
                            SetupSession.UpgradeLogger.Write(LogEntryReason.Approval, "InitializeWindow for upgrade K/3 Cloud");
                            ptype = ProcessType.Upgrade;
                        }
                    }
                }
            }
            else if (SetupSession.Unistall)
            {
                // Uninstalling with nothing installed disables execution and leaves ptype at
                // Default.
                if (!BeInstalled)
                {
                    DisableExecute = true;
                }

                if (BeInstalled)
                    ptype = ProcessType.Uninstall;
            }
            else
            {
                if (!BeInstalled)
                {
                    //第一次安装时，置安装进度为0
                    this.pgBar.Value = 0;
                    this.txtMessage.Text = "";
                }
            }
        }



        public void ShowSetupUI(MainWinConfig config)
        {


        }



        public void ShowTaskControl(System.Windows.Controls.UserControl control)
        {

        }

        //安装任务完成后操作
        public void FinishedSetupProcess(ProcessFinishEventArg e)
        {
            // Closes through the dispatcher, so it can be called from a thread that does not own
            // the window.
            DispatcherEx.Excute(this.Dispatcher, () => Close());
        }

        public void ShowOverallProgress(int progress)
        {
            // BeginInvoke queues the update without waiting, unlike the synchronous Excute used
            // for closing and prompts.
            this.pgBar.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                this.pgBar.Value = progress;
            }));
        }

        public void ChangeSetupStep(int index)
        {

        }

        public System.Windows.Forms.DialogResult ShowUserPrompt(UserPromptEventArgs e)
        {
            // ret is assigned inside the synchronous Excute call, so the value returned is the
            // dialog's answer.
            System.Windows.Forms.DialogResult ret = System.Windows.Forms.DialogResult.None;
            DispatcherEx.Excute(this.Dispatcher, () =>
            {
                var dialog = new DialogMessageBox();
                dialog.Owner = this;
                ret = dialog.Show(wrapper, e.Message,"Message", e.MessageBoxButtons, e.MessageBoxIcon, e.MessageBoxDefaultButton);
            });
            return ret;
        }

        public void CloseWindow()
        {
            DispatcherEx.Excute(this.Dispatcher, () => { this.Close(); });
        }

        /// <summary>
        /// The explicit ISetupWindow.Close forwards to the window's own Close and, unlike
        /// CloseWindow, does not go through the dispatcher.
        /// </summary>
        void ISetupWindow.Close()
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        public event EventHandler<LanguageEventArgs> OnLanguageChanged;

        public NavigationSetting CurrentNavSettings { get; set; }

        public void ChangeCulture(CultureInfo culture)
        {
            // The culture argument is not used; the label is always set to the same fixed text.
            this.progressLabel.Text = "安装进度信息";
        }
    }
}
