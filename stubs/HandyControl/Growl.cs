// Stands in for HandyControl's Growl: shows the text to the user in a message box.
using System.Windows;

namespace HandyControl.Controls;

public static class Growl
{
    public static void Info(string message) => Show(message, MessageBoxImage.Information);

    public static void Success(string message) => Show(message, MessageBoxImage.None);

    public static void Error(string message) => Show(message, MessageBoxImage.Error);

    private static void Show(string message, MessageBoxImage image)
    {
        MessageBox.Show(message, string.Empty, MessageBoxButton.OK, image);
    }
}
