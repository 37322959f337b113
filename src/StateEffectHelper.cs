/*
 * Keeps a fixed pool of nine transition effects from Microsoft.Expression.Media.Effects and hands
 * one out at random. The constructor builds each effect once with fixed settings. The blinds and
 * wipe effects get a direction drawn at random at that moment, so each helper instance keeps one
 * orientation and one wipe direction for its whole life. RandomEffect then draws a list index from
 * the same Random, and Dispose empties the list and drops it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Expression.Media.Effects;
using System.Windows;

namespace Kingdee.K3.Setup.UI
{
    /// <summary>
    /// 此栏位对应不同的 窗口资源--显示不同的样式
    /// </summary>
    class StateEffectHelper : IDisposable
    {
        /// <summary>
        /// 转换状态 类型
        /// </summary>
        List<TransitionEffect> stateEffects = new List<TransitionEffect>();
        /// <summary>
        /// 状态随机数
        /// </summary>
        Random ran = new Random();

        /// <summary>
        /// Field initializers run before this constructor body, so ran already exists when
        /// GetBlindsEffect and GetWipeEffect draw from it.
        /// </summary>
        public StateEffectHelper()
        {
            stateEffects.Add(GetBlindsEffect());
            stateEffects.Add(GetCircleEffect());
            stateEffects.Add(GetCloudEffect());
            stateEffects.Add(GetPixelEffect());
            stateEffects.Add(GetRadialEffect());
            stateEffects.Add(GetRippleEffect());
            stateEffects.Add(GetSmoothEffect());
            stateEffects.Add(GetWaveEffect());
            stateEffects.Add(GetWipeEffect());
        }

        /// <summary>
        /// 随机状态
        /// </summary>
        public TransitionEffect RandomEffect
        {
            get
            {
                // Next(Count) returns a value from 0 to Count - 1, so each of the nine effects is
                // equally likely; after Dispose the list is null and this getter cannot be used.
                int ranIndex = ran.Next(stateEffects.Count);


                return stateEffects[ranIndex];
            }
        }

        /// <summary>
        /// 百叶窗效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetBlindsEffect()
        {
            BlindsTransitionEffect effect = new BlindsTransitionEffect();
            // The blinds effect always uses 30 blinds.
            effect.Count = 30;
            BlindOrientation[] orientations = { BlindOrientation.Vertical, BlindOrientation.Horizontal };

            // ran.Next(2) gives 0 or 1, which picks Vertical or Horizontal with equal chance.
            int index = ran.Next(orientations.Length);

            effect.Orientation = orientations[index];

            return effect;
        }
        /// <summary>
        /// 云效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetCloudEffect()
        {
            CloudRevealTransitionEffect effect = new CloudRevealTransitionEffect();

            return effect;
        }
        /// <summary>
        /// 圆圈效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetCircleEffect()
        {
            CircleRevealTransitionEffect effect = new CircleRevealTransitionEffect();
            // Edge feathering of 0.2, the same amount the wipe effect uses.
            effect.FeatherAmount = 0.2;

            return effect; ;
        }
        /// <summary>
        /// 像素效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetPixelEffect()
        {
            PixelateTransitionEffect effect = new PixelateTransitionEffect();

            return effect;
        }
        /// <summary>
        /// 径向模糊
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetRadialEffect()
        {
            RadialBlurTransitionEffect effect = new RadialBlurTransitionEffect();

            return effect;
        }
        /// <summary>
        /// 波浪效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetRippleEffect()
        {
            RippleTransitionEffect effect = new RippleTransitionEffect();

            return effect;
        }

        /// <summary>
        /// 平滑效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetSmoothEffect()
        {
            SmoothSwirlGridTransitionEffect effect = new SmoothSwirlGridTransitionEffect();
            // The twist amount and the grid cell count are both fixed at 10.
            effect.TwistAmount = 10;
            effect.CellCount = 10;

            return effect;
        }

        /// <summary>
        /// 起伏
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetWaveEffect()
        {
            WaveTransitionEffect effect = new WaveTransitionEffect();
            // Frequency, magnitude and phase are fixed, so this effect looks the same every time
            // it is drawn.
            effect.Frequency = 20;
            effect.Magnitude = 0.1;
            effect.Phase = 14;

            return effect;
        }
        /// <summary>
        /// 擦除效果
        /// </summary>
        /// <returns></returns>
        private TransitionEffect GetWipeEffect()
        {
            WipeTransitionEffect effct = new WipeTransitionEffect();
            effct.FeatherAmount = 0.2;
            // There are eight directions, and one is drawn here, so each helper instance keeps a
            // single wipe direction.
            WipeDirection[] dirction ={
                                                   WipeDirection.BottomLeftToTopRight,
                                                   WipeDirection.BottomRightToTopLeft,
                                                   WipeDirection.BottomToTop,
                                                   WipeDirection.LeftToRight,

                                                   WipeDirection.RightToLeft,
                                                   WipeDirection.TopLeftToBottomRight,
                                                   WipeDirection.TopRightToBottomLeft,
                                                   WipeDirection.TopToBottom
                                           };

            int index = ran.Next(dirction.Length);

            effct.WipeDirection = dirction[index];

            return effct;
        }

        public void Dispose()
        {
            // Drops the Random and the effect list; the effect objects themselves are only removed
            // from the list.
            ran = null;
            stateEffects.Clear();
            stateEffects = null;
        }
    }
}
