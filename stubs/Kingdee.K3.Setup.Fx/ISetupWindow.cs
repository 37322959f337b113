// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: the contract the
// framework drives a setup window through, with its commands, process types and event data.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace Kingdee.K3.Setup.Fx
{
    public interface ISetupWindow
    {
        SetupSession SetupSession { get; }
        event EventHandler<SetupTypeEventArgs> OnStartSetup;
        event EventHandler<NavCommandEventArgs> OnNavigate;
        event EventHandler<LanguageEventArgs> OnLanguageChanged;
        void InitializeWindow(bool BeInstalled);
        void ShowSetupUI(MainWinConfig config);
        void ShowTaskControl(System.Windows.Controls.UserControl control);
        void FinishedSetupProcess(ProcessFinishEventArg e);
        void ShowOverallProgress(int progress);
        void ChangeSetupStep(int index);
        DialogResult ShowUserPrompt(UserPromptEventArgs e);
        void CloseWindow();
        void Close();
        NavigationSetting CurrentNavSettings { get; }
    }

    public interface IChangeCulture
    {
        void ChangeCulture(CultureInfo culture);
    }

    public enum ProcessType
    {
        Default,
        Install,
        RemoveAll,
        Repair,
        AddRemove,
        Update,
        Upgrade,
        Uninstall,
        Resolve
    }

    public enum NavCommands
    {
        Previous,
        Next,
        Cancel,
        Complete,
        Setup,
        ReleaseNote
    }

    public class SetupTypeEventArgs : EventArgs
    {
        public SetupTypeEventArgs(ProcessType processType)
        {
            ProcessType = processType;
        }

        public ProcessType ProcessType { get; private set; }
    }

    public class NavCommandEventArgs : EventArgs
    {
        public NavCommandEventArgs(NavCommands command)
        {
            Command = command;
        }

        public NavCommands Command { get; private set; }
    }

    public class LanguageEventArgs : EventArgs
    {
        public LanguageEventArgs(CultureInfo culture)
        {
            Culture = culture;
        }

        public CultureInfo Culture { get; private set; }
    }

    public class UserPromptEventArgs : EventArgs
    {
        public UserPromptEventArgs(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Message = message;
            Caption = caption;
            MessageBoxButtons = buttons;
            MessageBoxIcon = icon;
            MessageBoxDefaultButton = defaultButton;
        }

        public string Message { get; private set; }
        public string Caption { get; private set; }
        public MessageBoxButtons MessageBoxButtons { get; private set; }
        public MessageBoxIcon MessageBoxIcon { get; private set; }
        public MessageBoxDefaultButton MessageBoxDefaultButton { get; private set; }
    }

    public class ProcessFinishEventArg : EventArgs
    {
        public ProcessFinishEventArg()
        {
            Exceptions = new List<Exception>();
        }

        public string Message { get; set; }
        public List<Exception> Exceptions { get; private set; }
        public IList FinishActions { get; set; }
    }

    public static class EventHandlerHelper
    {
        public static void Fire<T>(this EventHandler<T> handler, object sender, T e) where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }
    }

    public class MainWinConfig
    {
        public MainWinConfig()
        {
            CurrentSteps = new List<Tuple<string, string>>();
        }

        public List<Tuple<string, string>> CurrentSteps { get; private set; }
    }
}
