/*
 * Hosts the main page, passes file drops and window key presses to MainViewModel commands, and
 * exposes the drawer frame statically.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ImageCompressor.ViewModels;

namespace ImageCompressor.Views;

public partial class MainView : IDisposable
{
    private readonly Window _window = Application.Current.MainWindow!;
    public static Frame? FrameOfDrawer;

    private readonly MainViewModel _viewModel;
    
    public MainView()
    {
        InitializeComponent();

        FrameOfDrawer = DrawerFrame;

        _viewModel = new MainViewModel();
        DataContext = _viewModel;

        BrowseButton.Focus();

        // The handler is attached to the main window, not the page, so keys reach it wherever
        // focus is in the window. Page_Unloaded detaches it so the window stops holding a
        // reference to this view.
        _window.KeyDown += Page_KeyDown;
    }

    private void FileDrop(object sender, DragEventArgs e)
    {
        _viewModel.FileDropCommand.Execute(e);
    }

    private void Page_KeyDown(object sender, KeyEventArgs e)
    {
        _viewModel.Page_KeyDownCommand.Execute(e);
    }

    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {
        Dispose();
    }

    public void Dispose()
    {
        _window.KeyDown -= Page_KeyDown;
    }
}
