// Stands in for HandyControl's Dialog: shows content over the main window without blocking the caller.
using System.Windows;
using System.Windows.Input;

namespace HandyControl.Controls;

public class Dialog
{
    private readonly Window _window;
    private readonly TaskCompletionSource _closed = new();

    private Dialog(object content)
    {
        _window = new Window
        {
            Content = content,
            Owner = Application.Current.MainWindow,
            WindowStartupLocation = WindowStartupLocation.CenterOwner,
            SizeToContent = SizeToContent.WidthAndHeight,
            WindowStyle = WindowStyle.None,
            ResizeMode = ResizeMode.NoResize,
            ShowInTaskbar = false
        };
        _window.Closed += (_, _) => _closed.SetResult();
        // Keyboard focus starts inside the content, so its keys (such as Esc) reach it.
        _window.Loaded += (_, _) => _window.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
        _window.Show();
    }

    /// <summary>
    /// Completes once the dialog has closed.
    /// </summary>
    public Task Closed => _closed.Task;

    public static Dialog Show(object content) => new(content);

    public void Close() => _window.Close();
}
