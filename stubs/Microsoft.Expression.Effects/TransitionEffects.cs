// Stand-in for Blend's shader transition effects (Microsoft.Expression.Effects), a renderer that
// can't be had: plain classes holding the properties StateEffectHelper sets, with no shaders.
namespace Microsoft.Expression.Media.Effects
{
    /// <summary>
    /// Blend's TransitionEffect derives from WPF's ShaderEffect, so it can be set where an Effect
    /// is expected; this base derives from object and cannot.
    /// </summary>
    public abstract class TransitionEffect
    {
    }

    public enum BlindOrientation
    {
        Vertical,
        Horizontal
    }

    public enum WipeDirection
    {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop,
        TopLeftToBottomRight,
        BottomRightToTopLeft,
        BottomLeftToTopRight,
        TopRightToBottomLeft
    }

    public class BlindsTransitionEffect : TransitionEffect
    {
        public int Count { get; set; }
        public BlindOrientation Orientation { get; set; }
    }

    public class CircleRevealTransitionEffect : TransitionEffect
    {
        public double FeatherAmount { get; set; }
    }

    public class CloudRevealTransitionEffect : TransitionEffect
    {
    }

    public class PixelateTransitionEffect : TransitionEffect
    {
    }

    public class RadialBlurTransitionEffect : TransitionEffect
    {
    }

    public class RippleTransitionEffect : TransitionEffect
    {
    }

    public class SmoothSwirlGridTransitionEffect : TransitionEffect
    {
        public double TwistAmount { get; set; }
        public double CellCount { get; set; }
    }

    public class WaveTransitionEffect : TransitionEffect
    {
        public double Frequency { get; set; }
        public double Magnitude { get; set; }
        public double Phase { get; set; }
    }

    public class WipeTransitionEffect : TransitionEffect
    {
        public double FeatherAmount { get; set; }
        public WipeDirection WipeDirection { get; set; }
    }
}
