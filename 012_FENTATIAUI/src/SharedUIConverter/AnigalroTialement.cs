/*
 * Holds a Color dependency property, white by default, that can be flashed by an animation. Every
 * instance shares one static key-frame animation, which the first constructor builds. The
 * animation fades to orange by 0.2 s and back to white by 1 s. StartAnimation runs the flash only
 * when the Installation singleton reports live data enabled. It hands the start to
 * Dispatcher.InvokeIfRequired at ApplicationIdle priority, so the flash waits until the dispatcher
 * has no busier work.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.SharedUIConverter
{
    public class AnigalroTialement : FrameworkContentElement
    {
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color", typeof(Color), typeof(AnigalroTialement), new PropertyMetadata(Colors.White, OnChanged));

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Static and shared by all instances. It stays null until the first constructor runs.
        /// </summary>
        private static ColorAnimationUsingKeyFrames _animation;

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public AnigalroTialement()
        {
            // Only the first instance builds the key frames. Later instances reuse the same
            // animation object.
            if (_animation == null)
            {
                _animation = new ColorAnimationUsingKeyFrames();

                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 165, 0), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(.2))));
                _animation.KeyFrames.Add(new LinearColorKeyFrame(Color.FromArgb(255, 255, 255, 255), KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))));
            }
        }

        public void StartAnimation()
        {
            if (Installation.GetInstance().IsLiveDataEnabled)
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    // SnapshotAndReplace starts the new run from the current animated colour and
                    // drops any running one. A repeated call therefore restarts the flash instead
                    // of queuing it.
                    BeginAnimation(ColorProperty, _animation, System.Windows.Media.Animation.HandoffBehavior.SnapshotAndReplace);
                }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }
        }
    }
}
