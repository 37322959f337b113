/*
 * Shows a modal WPF window that works like the Windows Forms message box and returns a
 * DialogResult. The constructor builds one hidden button per supported result and keeps them in a
 * dictionary. Show adds those buttons to the container on first use, reveals only the set named by
 * the MessageBoxButtons value, marks the requested default, shows an icon image, then blocks in
 * ShowDialog. A click copies the button's CommandParameter into Result and closes the window. Show
 * then returns that field, which is still None if the window was closed without a button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using Button = System.Windows.Controls.Button;
namespace Kingdee.K3.Setup.UI.Controls
{
    /// <summary>
    /// Interaction logic for DialogMessageBox.xaml
    /// </summary>
    public partial class DialogMessageBox : Window
    {
        /// <summary>
        /// Holds seven buttons keyed by their result. GetAllButtons only yields keys present here,
        /// so the indexer lookups in Show cannot miss.
        /// </summary>
        private Dictionary<DialogResult, Button> buttons;
        /// <summary>
        /// Set only by btn_Click; read by Show after ShowDialog returns.
        /// </summary>
        private DialogResult Result;
        public DialogMessageBox()
        {
            InitializeComponent();
            // Starting at None means closing from the title bar makes Show return None.
            this.Result = System.Windows.Forms.DialogResult.None;
            this.Title = ResourcesHelper.getInstance().ReadRes("DialogMessage_Title");
            CreateButtons();
        }
        private void CreateButtons()
        {
            this.buttons = new Dictionary<DialogResult, Button>();
            // Every button starts collapsed and non-default; Show decides which appear.
            // Dictionary.Add would throw if a key were added twice.
            this.buttons.Add(System.Windows.Forms.DialogResult.OK, CreateButton(Strings.DialogMessage_OK, System.Windows.Forms.DialogResult.OK, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.Yes, CreateButton(Strings.DialogMessage_Yes, System.Windows.Forms.DialogResult.Yes, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.Abort, CreateButton(Strings.DialogMessage_Abort, System.Windows.Forms.DialogResult.Abort, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.Cancel, CreateButton(Strings.DialogMessage_Cancel, System.Windows.Forms.DialogResult.Cancel, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.Ignore, CreateButton(Strings.DialogMessage_Ignore, System.Windows.Forms.DialogResult.Ignore, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.No, CreateButton(Strings.DialogMessage_No, System.Windows.Forms.DialogResult.No, false));
            this.buttons.Add(System.Windows.Forms.DialogResult.Retry, CreateButton(Strings.DialogMessage_Retry, System.Windows.Forms.DialogResult.Retry, false));
        }

        /// <summary>
        /// AccessText lets an underscore in the caption mark an access key.
        /// </summary>
        private Button CreateButton(String caption, DialogResult dialogResult, bool isDefault = false)
        {
            Button btn = new Button();
            btn.Content = new AccessText() { Text = caption };
            // btn_Click reads this value back to learn which result the button stands for.
            btn.CommandParameter = dialogResult;
            btn.IsDefault = isDefault;
            btn.Margin = new Thickness(3, 0, 3, 0);
            btn.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            btn.Width = 86;
            btn.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            btn.CommandParameter = dialogResult;
            btn.Visibility = Visibility.Collapsed;
            return btn;
        }

        public DialogResult Show(WPFWindowWrapper owner, string messageBoxText, string caption, System.Windows.Forms.MessageBoxButtons button, System.Windows.Forms.MessageBoxIcon icon, System.Windows.Forms.MessageBoxDefaultButton defaultButton)
        {
            if (!string.IsNullOrEmpty(caption))
                this.Title = caption;

            this.tbNoteMessage.Text = messageBoxText;

            // Collapsing every button first hides any shown by an earlier call. The Parent check
            // makes sure each button is added and wired only once: adding an element that already
            // has a parent throws, and a second subscription would run btn_Click twice.
            foreach (Button btn in buttons.Values)
            {
                btn.Visibility = System.Windows.Visibility.Collapsed;
                if (btn.Parent == null)
                {
                    btn.Click += new RoutedEventHandler(btn_Click);
                    buttonsContainer.Children.Add(btn);
                }
            }

            List<DialogResult> allButtons = GetAllButtons(button).ToList();
            // Maps the default-button choice to a position in allButtons: Button1 is 0, Button2 is
            // 1, Button3 is 2.
            int defaultButtIndex = 0;
            if (defaultButton == MessageBoxDefaultButton.Button2)
                defaultButtIndex = 1;
            else if (defaultButton == MessageBoxDefaultButton.Button3)
                defaultButtIndex = 2;
            
            // Skips the default when the position is past the end. For example, OK with Button2
            // gives one button and index 1, so no button is made default.
            if (allButtons.Count > defaultButtIndex)
                buttons[allButtons[defaultButtIndex]].IsDefault = true;

            // This only changes visibility. On screen, buttons appear in the order they were added
            // to the container, not in this list's order.
            foreach (var item in allButtons)
	        {
               buttons[item].Visibility = System.Windows.Visibility.Visible;
            }
            
            // Information has the same enum value as Asterisk, so it matches here too. Warning and
            // None show no image.
            if (icon == MessageBoxIcon.Asterisk)//信息
            {
                imgInformation.Visibility = System.Windows.Visibility.Visible;
            }
            else if (icon == MessageBoxIcon.Question)
            {
                imgQuestion.Visibility = System.Windows.Visibility.Visible;
            }
            else if (icon == MessageBoxIcon.Hand)//error
            {
                imgError.Visibility = System.Windows.Visibility.Visible;
            }


            // Blocks until btn_Click closes the window or the user closes it.
            this.ShowDialog();
            return Result;
        }

        /// <summary>
        /// An iterator that yields the results for each button set in display order. Any other
        /// value yields nothing, so no button becomes visible.
        /// </summary>
        private IEnumerable<DialogResult> GetAllButtons(System.Windows.Forms.MessageBoxButtons button)
        {
            switch (button)
            {
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    yield return System.Windows.Forms.DialogResult.Abort;
                    yield return System.Windows.Forms.DialogResult.Retry;
                    yield return System.Windows.Forms.DialogResult.Ignore;
                    break;
                case System.Windows.Forms.MessageBoxButtons.OK:
                    yield return System.Windows.Forms.DialogResult.OK;
                    break;
                case System.Windows.Forms.MessageBoxButtons.OKCancel:
                    yield return System.Windows.Forms.DialogResult.OK;
                    yield return System.Windows.Forms.DialogResult.Cancel;
                    break;
                case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                    yield return System.Windows.Forms.DialogResult.Retry;
                    yield return System.Windows.Forms.DialogResult.Cancel;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNo:
                    yield return System.Windows.Forms.DialogResult.Yes;
                    yield return System.Windows.Forms.DialogResult.No;
                    break;
                case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                    yield return System.Windows.Forms.DialogResult.Yes;
                    yield return System.Windows.Forms.DialogResult.No;
                    yield return System.Windows.Forms.DialogResult.Cancel;
                    break;
            }
        }

        void btn_Click(object sender, RoutedEventArgs e)
        {
            // The sender is always one of the dictionary's buttons, whose CommandParameter holds a
            // boxed DialogResult.
            Result = (System.Windows.Forms.DialogResult)(sender as Button).CommandParameter;
            this.Close();
        }
    }
}
