/*
 * Picks its background by product edition and offers a language list of three locale IDs.
 * ChangeCulture rebuilds that list with names from Strings and preselects the current UI culture.
 * A selection change is passed on through CultureChanged, and a left click raises OnClick.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Kingdee.K3.Setup.Fx;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// WelcomePage
    /// </summary>
    public partial class WelcomePage : UserControl, IChangeCulture
    {
        public WelcomePage()
        {
            InitializeComponent();
            int edition = Utility.GetProductEdition();
            // Edition 0 selects the EE background brush; every other value gets the SE brush.
            if (edition == 0)
                WelcomeBackground.SetResourceReference(Panel.BackgroundProperty, "ImageBrush_WelcomeBackground_EE");
            else
                WelcomeBackground.SetResourceReference(Panel.BackgroundProperty, "ImageBrush_WelcomeBackground_SE");
        }

        public event EventHandler<EventArgs> OnClick;

        public event SelectionChangedEventHandler CultureChanged;

        private void BindLanguageList()
        {
            // The list is rebuilt on every culture change, so the language names appear in the
            // current Strings culture.
            CB_Lanuage.ItemsSource = new[] { "2052", "1028", "1033" }.Select(id => new ComboBoxItemTemplate(GetCultrueName(id), id)).ToList();
            // Setting the selection here can itself raise SelectionChanged and therefore
            // CultureChanged.
            CB_Lanuage.SelectedValue = CultureInfo.CurrentUICulture.LCID.ToString();
        }

        private void kingdee_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        private void kingdee_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnClick(sender, e);
        }

        private void CB_Lanuage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CultureChanged != null)
                CultureChanged(this, e);
        }

        public void ChangeCulture(CultureInfo culture)
        {
            BindLanguageList();
        }

        private string GetCultrueName(string cultureId)
        {
            switch (cultureId)
            {
                case "2052":
                    return Strings.CH_S;
                case "1028":
                    return Strings.CH_TW;
                case "1033":
                    return Strings.EN_US;
            }
            // Unknown IDs fall back to the simplified Chinese name, the same text as for 2052.
            return Strings.CH_S;
        }
    }
}
