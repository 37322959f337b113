/*
 * Does the setup framework's part: makes the session and the window, and drives the window through
 * ISetupWindow. Arguments: -upgrade or -uninstall pick SimpleMainWindow; -slides DIR shows the .png
 * and .jpg files of DIR as a slideshow on the last step of the wizard.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Kingdee.K3.Setup.Fx;
using Kingdee.K3.Setup.UI;
using Microsoft.Win32;

namespace SetupHost
{
    static class Program
    {
        /// <summary>
        /// WPF requires the thread that creates windows and runs the Application to be
        /// single-threaded apartment, or constructing the window below throws.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var session = new SetupSession
            {
                ReleaseNotesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReleaseNotes.htm"),
                Upgrade = args.Contains("-upgrade"),
                Unistall = args.Contains("-uninstall")
            };
            // The folder is the argument right after -slides, so a trailing -slides leaves slides
            // null and shows nothing; for {"-slides", "pics"}, slidesAt is 0 and, since 1 < 2,
            // slides is "pics".
            int slidesAt = Array.IndexOf(args, "-slides");
            string slides = slidesAt >= 0 && slidesAt + 1 < args.Length ? args[slidesAt + 1] : null;
            // The product counts as installed when the version value under the subkey in
            // HKEY_LOCAL_MACHINE exists and is non-empty; the flag goes to InitializeWindow below.
            bool beInstalled = !string.IsNullOrEmpty(RegistryHelper.Read(RegistryHive.LocalMachine,
                ConstTable.Registry.Subkey, ConstTable.Registry.CloudVersion));

            var app = new Application();
            ISetupWindow window = session.Upgrade || session.Unistall
                ? (ISetupWindow)new SimpleMainWindow(session)
                : new MainWindow(session);
            // The session is given its window before any event is raised, because the handlers
            // below hand work such as cancelling to the session.
            session.Window = window;

            // Three steps with indices 0 to 2; step holds the current index for the OnNavigate
            // handler, and the last index is Count - 1 = 2.
            var config = new MainWinConfig();
            config.CurrentSteps.Add(Tuple.Create("check", "Environment check"));
            config.CurrentSteps.Add(Tuple.Create("features", "Features"));
            config.CurrentSteps.Add(Tuple.Create("install", "Install"));
            int step = 0;

            window.OnStartSetup += (sender, e) =>
            {
                if (window is MainWindow)
                {
                    window.ShowSetupUI(config);
                    return;
                }
                // Any window other than MainWindow gets a simulated install: 101 progress updates
                // from 0 to 100, 30 ms apart, then a finish, on a background thread that won't
                // hold the process open.
                new Thread(() =>
                {
                    for (int progress = 0; progress <= 100; progress++)
                    {
                        window.ShowOverallProgress(progress);
                        Thread.Sleep(30);
                    }
                    window.FinishedSetupProcess(new ProcessFinishEventArg { Message = "Setup has finished." });
                }) { IsBackground = true }.Start();
            };

            window.OnNavigate += (sender, e) =>
            {
                switch (e.Command)
                {
                    case NavCommands.Next:
                        // Next on the last step finishes instead of advancing: step 0 goes to 1,
                        // then to 2 with the slideshow if a folder was given, and a third Next
                        // finishes.
                        if (step == config.CurrentSteps.Count - 1)
                        {
                            session.CanExit = true;
                            window.FinishedSetupProcess(new ProcessFinishEventArg { Message = "Setup has finished." });
                            break;
                        }
                        window.ChangeSetupStep(++step);
                        if (step == config.CurrentSteps.Count - 1 && slides != null)
                            window.ShowTaskControl(Slideshow(slides));
                        break;
                    case NavCommands.Previous:
                        // Ignored on the first step, so step never goes below 0.
                        if (step > 0)
                            window.ChangeSetupStep(--step);
                        break;
                    case NavCommands.Cancel:
                        session.CancelSetupProcess(false);
                        break;
                    case NavCommands.Complete:
                        window.CloseWindow();
                        break;
                }
            };

            window.OnLanguageChanged += (sender, e) =>
            {
                // The session, the thread's UI culture used for resource lookups and the window's
                // text are all switched to the chosen culture.
                session.CurrentCulture = e.Culture;
                Thread.CurrentThread.CurrentUICulture = e.Culture;
                ((IChangeCulture)window).ChangeCulture(e.Culture);
            };

            ((IChangeCulture)window).ChangeCulture(session.CurrentCulture);
            window.InitializeWindow(beInstalled);
            // Run shows the window and blocks until the application shuts down; the cast assumes
            // the chosen window is a WPF Window.
            app.Run((Window)window);
        }

        /// <summary>
        /// Frames are every .png file, then every .jpg file, captioned by the file name without
        /// extension; an empty folder gives no frames, and a missing one makes Directory.GetFiles
        /// throw inside the Next handler.
        /// </summary>
        static PlayAnimationControl Slideshow(string folder)
        {
            var animation = new AnimationConfig();
            foreach (var file in Directory.GetFiles(folder, "*.png").Concat(Directory.GetFiles(folder, "*.jpg")))
                animation.Frames.Add(new AnimationFrame { Description = Path.GetFileNameWithoutExtension(file), ImageSource = Path.GetFullPath(file) });
            var control = new PlayAnimationControl();
            control.Bind(animation);
            return control;
        }
    }
}
