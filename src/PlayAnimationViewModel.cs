/*
 * Runs a slideshow over the photos of a StateSource using two Image/TextBlock slots: each move
 * loads the photo into the slot that is off screen, then switches the control to the visual state
 * named for that slot. AutoPlay loads photo 0 into slot 0 and starts a 20-second timer that calls
 * NextFrom through DispatcherEx.Excute on the given dispatcher. NextFrom, ProFrom and GoToFrom
 * also move through the photos on demand. imageIndex and shownImageSlot are the shared state that
 * these methods keep in step.
 */
using System;
using System.Windows;
using Microsoft.Expression.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Threading;
using Kingdee.K3.Setup.Fx;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// 模拟动画播放
    /// </summary>
    public class PlayAnimationViewModel : IDisposable
    {
        private StateSource ss;
        VisualTransition vt;
        StateEffectHelper effectHelper;
        DispatcherTimer timer;
        int imageIndex = 0;
        Dispatcher d;

        internal PlayAnimationViewModel(StateSource stateSource)
        {
            ss = stateSource;
            vt = new VisualTransition();
            effectHelper = new StateEffectHelper();
        }

        public void AutoPlay(Dispatcher d)
        {
            // 图片准备好 [初始化状态]
            InitialState();
            // 如果播放的话，需要自动后台播放
            this.d = d;

            // At SystemIdle priority a tick waits until the dispatcher has no more urgent work,
            // and 20 seconds is the autoplay period.
            timer = new DispatcherTimer(DispatcherPriority.SystemIdle, d);

            timer.Interval = new TimeSpan(0, 0, 20);
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();

        }

        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Any exception raised while moving to the next photo is caught and dropped here,
                // so it does not escape the Tick handler and the timer stays started.
                DispatcherEx.Excute(d, new Action(() =>
                 {
                     NextFrom();
                 }));
            }
            catch { }
        }

        /// <summary>
        /// This is -1 until InitialState shows the first photo; after that it is 0 or 1, naming
        /// both the slot whose image is on screen and the matching entry of States.
        /// </summary>
        private int shownImageSlot = -1;
        // 初始化状态
        private void InitialState()
        {
            if (ss.DataSource.Count < 1)
                return;


            // 第一幅图片
            ss.ResouceImages[0].Source = CreateImage(imgPath);
            ss.ResouceTextBlock[0].Text = imgDescription;

            // 当前显示的图片标志：：0
            shownImageSlot = 0;

            TransitionState(true);

        }

        private BitmapImage CreateImage(string imgPath)
        {
            return new BitmapImage(new Uri((imgPath)));
        }

        private string imgPath
        {
            get { return ss.DataSource[imageIndex].PhotoPath; }
        }

        private string imgDescription
        {
            get { return ss.DataSource[imageIndex].PhotInfo; }
        }

        private string NextPath
        {
            get
            {
                // Wraps to the first photo after the last one: with 3 photos and imageIndex 2, it
                // returns the path of photo 0.
                if (ss.DataSource.Count > imageIndex + 1)
                    return ss.DataSource[imageIndex + 1].PhotoPath;
                else
                    return ss.DataSource[0].PhotoPath;
            }
        }

        /// <summary>
        ///  两个图片交替显示 
        /// </summary>
        private void ImageRender()
        {
            // Writes the photo at imageIndex into the slot that is not on screen and records that
            // slot as shown; while shownImageSlot is still -1, nothing changes.
            if (shownImageSlot == 0)
            {
                ss.ResouceImages[1].Source = CreateImage(imgPath);
                ss.ResouceTextBlock[1].Text = imgDescription;

                shownImageSlot = 1;
            }
            else if (shownImageSlot == 1)
            {
                ss.ResouceImages[0].Source = CreateImage(imgPath);
                ss.ResouceTextBlock[0].Text = imgDescription;

                shownImageSlot = 0;
            }
        }

        // 不断切换状态
        private void TransitionState(bool isInit)
        {
            if (ss.ControlElement == null)
                throw new ArgumentException("没有初始化 VisualTransition！VisualStateGroup! FrameworkElement ! 请先执行 InitStateVisual 方法");

            // Removes the group's VisualTransition objects, so none of them applies when
            // GoToElementState moves to the state for the shown slot.
            ss.VsGroup.Transitions.Clear();

            VisualStateManager.GoToElementState(ss.ControlElement, ss.States[shownImageSlot], true);
        }

        /// <summary>
        /// 跳跃到下一张
        /// </summary>
        public void NextFrom()
        {
            if (ss.DataSource.Count < 2)
                return;


            imageIndex++;

            // Wraps to the start: with 3 photos, index 2 becomes 3 % 3 = 0.
            imageIndex = imageIndex % ss.DataSource.Count;


            ImageRender();

            TransitionState(false);
        }

        /// <summary>
        /// 跳跃到指定下标图片
        /// </summary>
        /// <param name="index">图片下标</param>
        public void GoToFrom(int index, out string imgPath)
        {
            // index is 1-based: with 5 photos, values 1 to 5 are accepted and 5 selects imageIndex
            // 4, while 0 or 6 throws.
            if (index - 1 > ss.DataSource.Count - 1 || index - 1 < 0)
                throw new ArgumentException("索引超出界线！");

            // Choosing the photo that is already current skips rendering and the state change, but
            // imgPath is still filled in.
            if (index - 1 != imageIndex)
            {
                imageIndex = index - 1;

                ImageRender();

                TransitionState(false);
            }

            // The out value is the position string from ToString, for example "2/5", not an image
            // path.
            imgPath = this.ToString();
        }

        /// <summary>
        /// 跳跃到上一张
        /// </summary>
        public void ProFrom()
        {
            if (ss.DataSource.Count < 2)
                return;

            imageIndex--;

            // Wraps backwards, so moving back from the first photo gives the last one, at Count -
            // 1.
            if (imageIndex == -1)
                imageIndex = ss.DataSource.Count - 1;

            ImageRender();

            TransitionState(false);
        }

        public string ImageInfo
        {
            get
            {
                return ss.DataSource[imageIndex].PhotInfo;
            }
        }

        public void Dispose()
        {
            ss.Dispose();
            vt = null;
            effectHelper.Dispose();

            if (timer != null)
            {
                timer.Stop();
            }
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}", imageIndex + 1, ss.DataSource.Count);
        }

    }
}
