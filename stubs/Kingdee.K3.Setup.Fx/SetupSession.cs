// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: the session that
// the host hands to the window, with its cancel and error prompts going through that window.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace Kingdee.K3.Setup.Fx
{
    public enum LogEntryReason
    {
        Information,
        Approval
    }

    public class Logger
    {
        public void Write(LogEntryReason reason, string message)
        {
            Trace.WriteLine(reason + ": " + message);
        }
    }

    public class SetupSession
    {
        public SetupSession()
        {
            CurrentCulture = CultureInfo.CurrentUICulture;
            UpgradeLogger = new Logger();
            Current = this;
        }

        public static SetupSession Current { get; private set; }

        public ISetupWindow Window { get; set; }
        public CultureInfo CurrentCulture { get; set; }
        public string ReleaseNotesFile { get; set; }
        public bool Upgrade { get; set; }
        public bool Unistall { get; set; }
        public bool CanExit { get; set; }
        public int MSIExitCode { get; set; }
        public Logger UpgradeLogger { get; private set; }

        public event EventHandler BeforCancel;

        public void CancelSetupProcess(bool silent)
        {
            if (!silent && Window.ShowUserPrompt(new UserPromptEventArgs("Do you want to exit setup?", "Setup",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)) != DialogResult.Yes)
                return;

            if (BeforCancel != null)
                BeforCancel(this, EventArgs.Empty);
            Window.CloseWindow();
        }

        public void ShowUserError(string message, Exception ex)
        {
            Window.ShowUserPrompt(new UserPromptEventArgs(message, "Setup",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1));
        }
    }
}
