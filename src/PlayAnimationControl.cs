/*
 * Plays a frame animation configured through Bind. On load it builds a StateSource from the
 * config's frames and the control's named visual elements. It passes that source to a
 * PlayAnimationViewModel and starts AutoPlay on the control's dispatcher. On unload it disposes
 * the model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Kingdee.K3.Setup.Fx;

namespace Kingdee.K3.Setup.UI
{
    public partial class PlayAnimationControl : UserControl
    {
        public PlayAnimationControl()
        {
            InitializeComponent();
        }

        PlayAnimationViewModel model = null;
        AnimationConfig config = null;

        public string Message
        {
            get { return tbk_MesTip.Text; }
            set { tbk_MesTip.Text = value; }
        }

        /// <summary>
        /// Must be called before the control loads, because a config set later is not picked up;
        /// with no config, no model is created.
        /// </summary>
        public void Bind(AnimationConfig config)
        {
            this.config = config;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (config != null)
            {
                StateSource source = new StateSource(config.Frames, vsA.Name, vsB.Name, 
                    rootGrid, gridVisualGroup, new List<Image>() { img1, img2 }.ToArray(), new TextBlock[] { tbimg1, tbimg2 });
                model = new PlayAnimationViewModel(source);
                model.AutoPlay(this.Dispatcher);
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (model != null)
                model.Dispose();
        }
    }
}
