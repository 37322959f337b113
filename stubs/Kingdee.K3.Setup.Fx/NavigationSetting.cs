// Stand-in for the setup framework (Kingdee.K3.Setup.Fx), which can't be had: the state of the
// five navigation buttons that the window's navigation bar binds to.
using System.ComponentModel;
using System.Globalization;

namespace Kingdee.K3.Setup.Fx
{
    public class NavButton : INotifyPropertyChanged
    {
        private bool visible;
        private bool enable = true;
        private string text;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Notify("Visible"); }
        }

        public bool Enable
        {
            get { return enable; }
            set { enable = value; Notify("Enable"); }
        }

        public string Text
        {
            get { return text; }
            set { text = value; Notify("Text"); }
        }

        internal void Show()
        {
            Visible = true;
            Enable = true;
        }

        private void Notify(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    public class NavigationSetting
    {
        public NavigationSetting()
        {
            Previous = new NavButton();
            Next = new NavButton();
            Cancel = new NavButton();
            Complete = new NavButton();
            Setup = new NavButton();
            Setup.Show();
            Cancel.Show();
            ChangeCulture(CultureInfo.CurrentUICulture);
        }

        public NavButton Previous { get; private set; }
        public NavButton Next { get; private set; }
        public NavButton Cancel { get; private set; }
        public NavButton Complete { get; private set; }
        public NavButton Setup { get; private set; }

        public void HideAll()
        {
            foreach (var button in new[] { Previous, Next, Cancel, Complete, Setup })
                button.Visible = false;
        }

        public void GoNomalState()
        {
            Previous.Show();
            Next.Show();
            Cancel.Show();
            Complete.Visible = false;
            Setup.Visible = false;
        }

        public void GoSetup()
        {
        }

        public void GoAddRemove()
        {
        }

        public void GoRemoveAll()
        {
            Previous.Visible = false;
            Next.Visible = false;
        }

        public void GoRepair()
        {
            GoRemoveAll();
        }

        public void ChangeCulture(CultureInfo culture)
        {
            bool zh = culture.TwoLetterISOLanguageName == "zh";
            Previous.Text = zh ? "上一步" : "Previous";
            Next.Text = zh ? "下一步" : "Next";
            Cancel.Text = zh ? "取消" : "Cancel";
            Complete.Text = zh ? "完成" : "Finish";
            Setup.Text = zh ? "安装" : "Install";
        }
    }
}
