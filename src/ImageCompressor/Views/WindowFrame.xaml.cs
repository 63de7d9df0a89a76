/*
 * Sets up the custom window chrome. The main content frame is published statically, title-bar
 * commands map to the standard system window actions, and a state-change handler swaps the
 * maximize and restore buttons and adjusts the title-bar margin.
 */
using System.Windows;
using ImageCompressor.ViewModels;
using ImageCompressor.ViewModels.Dialogs;
using CommunityToolkit.Mvvm.Messaging;

namespace ImageCompressor.Views;

public partial class WindowFrame
{
        public static System.Windows.Controls.Frame? Frame { get; set; }

        public WindowFrame()
        {
                InitializeComponent();

                Frame = MainFrame;
                MainFrame.Focus();

                this.DataContext = new WindowFrameViewModel();

                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                // The handler runs on every state change, including minimizing, which falls into
                // the non-maximized branch.
                this.StateChanged += new System.EventHandler(MainWindowStateChangeRaised);
        }

        /// <summary>
        /// Any command routed to this handler is always reported as executable, even Maximize while
        /// the window is already maximized.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
                e.CanExecute = true;
        }

        private void CommandBinding_Executed_Minimize(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
                System.Windows.SystemCommands.MinimizeWindow(this);
        }

        private void CommandBinding_Executed_Maximize(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
                System.Windows.SystemCommands.MaximizeWindow(this);
        }

        private void CommandBinding_Executed_Restore(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
                System.Windows.SystemCommands.RestoreWindow(this);
        }

        private void CommandBinding_Executed_Close(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
                System.Windows.SystemCommands.CloseWindow(this);
        }

        private void MainWindowStateChangeRaised(object sender, System.EventArgs e)
        {
                // Keeps exactly one of the restore and maximize buttons visible, so the title bar
                // offers only the action that fits the current state.
                if (this.WindowState == WindowState.Maximized)
                {
                        this.Titlebar.Margin = new Thickness(4);
                        this.RestoreButton.Visibility = Visibility.Visible;
                        this.MaximizeButton.Visibility = Visibility.Collapsed;
                }
                else
                {
                        this.Titlebar.Margin = new Thickness(0);
                        this.RestoreButton.Visibility = Visibility.Collapsed;
                        this.MaximizeButton.Visibility = Visibility.Visible;
                }
        }
}
