/*
 * Hosts the setup flow in one window. The constructor wires the navigation settings and the cancel
 * notice, and InitializeWindow picks the welcome page or the maintenance page. A page choice or
 * the Setup command sets the process type and raises OnStartSetup. The setup driver then calls
 * ShowSetupUI, ChangeSetupStep, the prompt methods and FinishedSetupProcess, each handed to a
 * dispatcher through DispatcherEx. Window_Closing turns a close into a cancel request while Cancel
 * is active, and CloseWindow sets a flag so its own close skips that logic.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kingdee.K3.Setup.Fx;
using System.IO;
using System.ComponentModel;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, ISetupWindow, IChangeCulture
    {
        /// <summary>
        /// Lets the Windows Forms based message box in ShowUserPrompt take this window as its
        /// owner.
        /// </summary>
        private WPFWindowWrapper wrapper;
        private NavigationSetting navSettings;

        /// <summary>
        /// Set by the session's BeforCancel event and never cleared in this class, so banner step
        /// changes stop once a cancel has begun.
        /// </summary>
        private bool isCanceling = false;
        /// <summary>
        /// Set only by CloseWindow; when true, Window_Closing returns at once and the close goes
        /// through.
        /// </summary>
        private bool unHandlerClosingEvent = false;

        /// <summary>
        /// Set by the maintenance page buttons before StartSetup and left as Install for a new
        /// install; ShowSetupUI picks the navigation mode from it.
        /// </summary>
        private ProcessType type = ProcessType.Install;
        private MaintenancePage mainteancePage = null;

        public MainWindow(SetupSession session)
        {
            // Assigned before InitializeComponent, so handlers raised while the XAML loads can
            // already see the session.
            SetupSession = session;            
            InitializeComponent();
            
            navSettings = new NavigationSetting();
            // The navigation bar binds to this settings object; ChangeCulture later resets this
            // same binding.
            this.navBar.DataContext = navSettings;

            wrapper = new WPFWindowWrapper(this);
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            this.SetupSession.BeforCancel += new EventHandler(SetupSession_BeforCancel);

			//根据产品版本切换背景图
			int productType = Utility.GetProductEdition();
			// Both borders get the same brush so the welcome area and the step banner share one
			// background; edition 0 takes the _EE resource, any other value the _SE one.
			if (productType == 0)
			{
				border_Welcome.SetResourceReference(Border.BackgroundProperty, "ImageBrush_Welcome_EE");
				border_Nav.SetResourceReference(Border.BackgroundProperty, "ImageBrush_Welcome_EE");
			}
			else
			{
                border_Welcome.SetResourceReference(Border.BackgroundProperty, "ImageBrush_Welcome_SE");
                border_Nav.SetResourceReference(Border.BackgroundProperty, "ImageBrush_Welcome_SE");
			}
        }

        void SetupSession_BeforCancel(object sender, EventArgs e)
        {
            this.isCanceling = true;
        }

        private void welcomepage_OnClick(object sender, EventArgs e)
        {
            UtilityEx.StartCommand(this.SetupSession, "iexplore.exe", "http://www.vendor.example");
        }

        #region ISetupWindow Members


        public SetupSession SetupSession
        {
            get;
            private set;
        }

        public event EventHandler<SetupTypeEventArgs> OnStartSetup;

        public System.Windows.Forms.DialogResult ShowUserPrompt(UserPromptEventArgs e)
        {
            System.Windows.Forms.DialogResult ret = System.Windows.Forms.DialogResult.None;
            // The dialog is built inside the action handed to DispatcherEx.Excute with this
            // window's dispatcher; the value returned is whatever the action has stored in ret by
            // then, and None otherwise.
            Action act = new Action(() =>
            {
                Controls.DialogMessageBox dlg = new Kingdee.K3.Setup.UI.Controls.DialogMessageBox();
                dlg.Owner = this;
                ret = dlg.Show(this.wrapper, e.Message, e.Caption, e.MessageBoxButtons, e.MessageBoxIcon, e.MessageBoxDefaultButton);
            });

            DispatcherEx.Excute(this.Dispatcher, act);
            Thread.Sleep(5);
            return ret;
        }

        public System.Windows.Forms.DialogResult ShowCustomUserPrompt(Window win)
        {
            System.Windows.Forms.DialogResult ret = System.Windows.Forms.DialogResult.None;
            Action act = new Action(() =>
            {
                win.Owner = this;
                // A true dialog result maps to OK and false to Cancel.
                ret = win.ShowDialog().Value ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
            });

            DispatcherEx.Excute(this.Dispatcher, act);
            Thread.Sleep(5);
            return ret;
        }

        public void ShowTaskControl(UserControl control)
        {
            // Passing the control that is already shown does nothing; any other control replaces
            // whatever the container held, so it keeps a single page.
            if (!this.TaskControlContainer.Children.Contains(control))
            {
                this.TaskControlContainer.Children.Clear();
                this.TaskControlContainer.Children.Add(control);
                // Forces measure and arrange now, so the new page is laid out before the call
                // returns.
                control.UpdateLayout();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
			// CloseWindow sets this flag, so a close requested by the setup flow itself skips the
			// cancel handling below.
			if (unHandlerClosingEvent)
				return;

            //如果不是能退出的情况下才会考虑为取消
            if (!this.SetupSession.CanExit)
            {
                if (CanCancel)//只有可以取消，而未在取消中的情况下CancelSetupProcess才能执行 ※
                {
                    e.Cancel = true;
                    this.SetupSession.CancelSetupProcess(false);
                }
                else if (SetupSession.MSIExitCode == 0)
                {
                    // When Cancel is not available and the installer exit code is 0, the close is
                    // still blocked, and the cancel is requested with true instead of false.
                    e.Cancel = true;
                    this.SetupSession.CancelSetupProcess(true);
                }
                else
                {
                    // Any other exit code keeps the window open and tells the user it cannot exit
                    // now.
                    this.SetupSession.ShowUserError(Strings.MainWin_Message_CannotExit, null);
                    e.Cancel = true;
                }
            }
            else//只有可以退出，而不能取消的情况是已安装完成，还可进行维护的时候。
            {
                // When exiting is allowed, the window closes at once unless Cancel is active, in
                // which case the close becomes a cancel request as above.
                if(CanCancel) //只有可以取消，而未在取消中的情况下CancelSetupProcess才能执行 ※
                {
                    e.Cancel = true;
                    this.SetupSession.CancelSetupProcess(false);
                }
            }
        }

		private bool CanCancel
		{
			get
			{
				// Cancel counts only when the Cancel button is both visible and enabled.
				if (this.navSettings.Cancel.Visible && this.navSettings.Cancel.Enable)
					return true;

				return false;
			}
		}

        public void FinishedSetupProcess(ProcessFinishEventArg e)
        {
            Action act = new Action(() =>
            {
                // All navigation buttons are hidden so that only Complete shows; the page is put
                // on screen before its message is set.
                this.CurrentNavSettings.HideAll();
                this.CurrentNavSettings.Complete.Visible = true;

                var finishedPage = new SetupFinishedPage();
                ShowTaskControl(finishedPage);
                finishedPage.SetFinishedMessage(e);
            });

            // Uses the dispatcher of the container that holds the page being replaced.
            DispatcherEx.Excute(TaskControlContainer.Dispatcher, act);
        }

        public void ShowOverallProgress(int progress)
        {
        }

        public void ChangeSetupStep(int index)
        {
            // Skipped after BeforCancel, so the banner does not move on while a cancel is under
            // way.
            if (!isCanceling)
                DispatcherEx.Excute(banner.Dispatcher, () => this.banner.GoStep(index));
        }      

        public void CloseWindow()
        {
			//检查异步执行时，指定delegate
			DispatcherEx.Excute(this.Dispatcher, () =>
			{
				// Set inside the action right before Close, so Window_Closing sees it and lets
				// this close through.
				this.unHandlerClosingEvent = true;
				this.Close();
			});

		}
		#endregion


		#region ISetupWindow Members-Install


		/// <summary>
		/// The page is switched to the session's current culture as soon as it is made, before
		/// InitializeWindow wires and shows it.
		/// </summary>
		private MaintenancePage InitMainteancePage()
		{
			var _mainteancePage = new MaintenancePage();
			_mainteancePage.ChangeCulture(this.SetupSession.CurrentCulture);
			return _mainteancePage;
		}

		private void InitWelcomePage()
		{
			welcomepage.OnClick += new EventHandler<EventArgs>(welcomepage_OnClick);
			welcomepage.CultureChanged += new SelectionChangedEventHandler(welcomepage_CultureChanged);
		}

		void welcomepage_CultureChanged(object sender, SelectionChangedEventArgs e)
		{
			// Rebinding the list in ChangeCulture clears the selection, then selects the session's own
			// culture again; neither raises OnLanguageChanged, so the host's ChangeCulture can't loop.
			if (e.AddedItems.Count == 0)
				return;
			var culture = new System.Globalization.CultureInfo(int.Parse(((ComboBoxItemTemplate)e.AddedItems[0]).Value));
			if (culture.LCID != SetupSession.CurrentCulture.LCID)
				EventHandlerHelper.Fire(OnLanguageChanged, this, new LanguageEventArgs(culture));
		}
		
		public void InitializeWindow(bool BeInstalled)
        {
			if (BeInstalled)
			{

				var _mainteancePage = InitMainteancePage();

				//已安装状态下，首页不能点Logo进入官网
				this.ClickOnce.Cursor = Cursors.Arrow;
				// Clears the logo tooltip that ChangeCulture sets; the logo's click handler is
				// attached only in the not-installed branch.
				this.ClickOnce.ToolTip = "";

				//读取升级文件安装标识
				string key = RegistryHelper.Read(Microsoft.Win32.RegistryHive.LocalMachine,
											  ConstTable.Registry.Subkey,
											  ConstTable.Registry.CloudVersion);
				// The Update button stays visible only when the registry value is present and
				// differs from the version string checked below; an empty or missing value hides
				// it.
				if (string.IsNullOrWhiteSpace(key))
				{
					_mainteancePage.bt_Update.Visibility = Visibility.Hidden;
				}
				else
				{
					//如果客户已经安装升级文件（此处指主文件：9.0.0.0），升级入口关闭
					if (key == "9.0.0.0")
					{
						_mainteancePage.bt_Update.Visibility = Visibility.Hidden;
					}
				}
				// Stays hidden until ShowSetupUI shows it for the chosen process.
				this.navBar.Visibility = Visibility.Hidden;


				// Each maintenance choice sets the window title and the process type, then
				// StartSetup raises OnStartSetup with that type.
				_mainteancePage.OnRemoveAll += (sender, e) =>
				   {
					   Title = Strings.MainWin_Title_Remove;
					   type = ProcessType.RemoveAll;
					   StartSetup();
				   };

				_mainteancePage.OnRepair += (sender, e) =>
				   {
					   Title = Strings.MainWin_Title_Repair;
					   type = ProcessType.Repair;
					   StartSetup();
				   };


				_mainteancePage.OnModify += (sender, e) =>
				   {
					   type = ProcessType.AddRemove;
					   Title = Strings.MainWin_Title_AddRemove;
					   StartSetup();
				   };

				_mainteancePage.OnUpdate += (sender, e) =>
				   {
					   // Update sets only the type, so the window keeps its current title.
					   type = ProcessType.Update;
					   StartSetup();
				   };

				mainteancePage = _mainteancePage;
				this.ShowTaskControl(mainteancePage);
			}
			else
			{
				Title = Strings.MainWin_Title_Install;
				this.InitWelcomePage();

				// On a new install, clicking the logo border opens the release notes file.
				this.ClickOnce.MouseLeftButtonDown += new MouseButtonEventHandler(border_Welcome_MouseLeftButtonDown);

			}
        }

        void InitBanner(MainWinConfig config)
        {
            // Each configured step adds one banner step, made from its first item and the text of
            // its second; for example, three steps give three banner entries, and the banner then
            // starts at the first.
            for (int i = 0; i < config.CurrentSteps.Count(); i++)
            {
                this.banner.AddStep(config.CurrentSteps[i].Item1, config.CurrentSteps[i].Item2.ToString());
            }

            this.banner.GoStep(0);
        }

        void StartSetup()
        {
            // Gives the navigation bar a one-unit top border once setup begins; OnStartSetup is
            // raised only when it has subscribers.
            this.border_NavBar.BorderThickness=new System.Windows.Thickness(0, 1, 0, 0);
            if (OnStartSetup != null) OnStartSetup(this, new SetupTypeEventArgs(this.type));
        }

        public void ShowSetupUI(MainWinConfig config)
        {
            InitBanner(config);
            this.border_Nav.Visibility = Visibility.Visible;
            this.banner.Visibility = Visibility.Visible;
            this.navBar.Visibility = Visibility.Visible;
            // GoNomalState resets the bar first, then each process type applies its own mode;
            // Update has no mode call and keeps the normal state.
            this.CurrentNavSettings.GoNomalState();

            if (this.type == ProcessType.Install)
                this.CurrentNavSettings.GoSetup();
            if (this.type == ProcessType.RemoveAll)
                this.CurrentNavSettings.GoRemoveAll();
            if (this.type == ProcessType.Repair)
                this.CurrentNavSettings.GoRepair();
            if (this.type == ProcessType.AddRemove)
                this.CurrentNavSettings.GoAddRemove();
        }

        public NavigationSetting CurrentNavSettings
        {
            get
            {
                return this.navSettings;
            }
        }

        public event EventHandler<NavCommandEventArgs> OnNavigate;

        /// <summary>
        /// Setup starts the process with the current type, ReleaseNote opens the release notes file
        /// at its full path, and every other command goes to the OnNavigate subscribers.
        /// </summary>
        private void navBar_OnNavigate(object sender, NavCommandEventArgs e)
        {
            if (e.Command == NavCommands.Setup)
            {
                StartSetup();
            }
            else if (e.Command == NavCommands.ReleaseNote)
                UtilityEx.StartCommand(this.SetupSession, "iexplore.exe", Path.GetFullPath(SetupSession.ReleaseNotesFile));
            else
                EventHandlerHelper.Fire(OnNavigate, this, e);
        }

        #endregion

        #region IChangeCulture Members

        public event EventHandler<LanguageEventArgs> OnLanguageChanged;

        public string ProductVersion
        {
            get;
            set;
        }

        public void ChangeCulture(System.Globalization.CultureInfo culture)
        {
            // The title goes back to the install title on every culture change, whatever process
            // type is set.
            this.Title = Strings.MainWin_Title_Install;

            if (this.welcomepage != null)
                ((IChangeCulture)this.welcomepage).ChangeCulture(culture);
            this.navSettings.ChangeCulture(culture);
            this.navBar.ChangeCulture(culture);
            // Setting DataContext to null and back makes the bar rebind; assigning the same object
            // again raises no change, so the localized texts would not refresh.
            this.navBar.DataContext = null;
            this.navBar.DataContext = this.navSettings;

            this.ClickOnce.ToolTip = Strings.KDLogo_Tooltip;
        }

        #endregion

		private void border_Welcome_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Path.GetFullPath resolves the release notes file against the process's current
			// directory before the path is passed to iexplore.exe.
			UtilityEx.StartCommand(this.SetupSession, "iexplore.exe", Path.GetFullPath(SetupSession.ReleaseNotesFile));
		}
    }
}
