/*
 * Exposes a bindable Color that StartAnimation pulses to a fixed key colour and back to white
 * within one second. Every instance shares one keyframe timeline, and the pulse runs only while
 * live data is enabled.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.MainViewsV2
{
    public class AnigalroTialement : FrameworkContentElement
    {
        public static readonly DependencyProperty ColorProperty =
                DependencyProperty.Register(
                "Color",
                typeof(Color),
                typeof(AnigalroTialement),
                new PropertyMetadata(Colors.White, OnChanged));

        /// <summary>
        /// Static, so every instance plays the same timeline object.
        /// </summary>
        private static ColorAnimationUsingKeyFrames _animation;

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        
        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public AnigalroTialement()
        {
            // Only the first instance constructed builds the key frames.
            if (_animation == null)
            {
                _animation = new ColorAnimationUsingKeyFrames();
                // The first frame is not at time 0, so WPF starts from the property's current
                // value, reaches this colour at 0.2 s and then reaches opaque white at 1 s.
                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 165, 0), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))));
                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 255, 255), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            }
        }

        public void StartAnimation()
        {
            // When live data is disabled, the call does nothing.
            if (Installation.GetInstance().IsLiveDataEnabled)
            {
                WPFControlThreadingExtensions.InvokeIfRequired(this.Dispatcher, () =>
                {
                    // SnapshotAndReplace stops any running pulse and restarts it from the current
                    // colour, so repeated calls restart the pulse rather than queue.
                    this.BeginAnimation(ColorProperty, _animation, HandoffBehavior.SnapshotAndReplace);
                }, DispatcherPriority.ApplicationIdle);
            }
        }
    }
}
