/*
 * Pairs a display text with a value string; WelcomePage builds a list of these for its language
 * combo box.
 */
using System.Web;

namespace Kingdee.K3.Setup.UI
{
    public class ComboBoxItemTemplate
    {
        public ComboBoxItemTemplate()
        {

        }

        public ComboBoxItemTemplate(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
    }
}
