/*
 * Hosts a frame whose pages are driven by InformationViewModel, exposing that frame statically and
 * animating its width each time it navigates.
 */
using ImageCompressor.ViewModels;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace ImageCompressor.Views;

public partial class InformationView
{
        private readonly InformationViewModel _viewModel;
        /// <summary>
        /// Static so the view model can show the intro pages; it holds the last instance created.
        /// </summary>
        public static System.Windows.Controls.Frame? FrameOfInformation;

        public InformationView()
        {
                InitializeComponent();

                // Assigned before the view model is created, so the static frame is already set by
                // the time the view model exists.
                FrameOfInformation = InformationFrame;

                _viewModel = new InformationViewModel();
                DataContext = _viewModel;
        }

        private void InformationFrame_OnNavigating(object sender, NavigatingCancelEventArgs e)
        {
                // Each navigation restarts the width at 0 and widens it to 300 over 0.6 seconds,
                // slowing through the last half because DecelerationRatio is 0.5.
                var animation = new DoubleAnimation
                {
                    Duration = TimeSpan.FromSeconds(0.6),
                    DecelerationRatio = 0.5,
                    From = 0,
                    To = 300
                };

                InformationFrame.BeginAnimation(WidthProperty, animation);
    }
}
