/*
 * Forwards each settings control's events to a matching SettingsViewModel command. Selection
 * changes pass null, and checkbox toggles pass the new state as a bool.
 */
using System.Windows;
using System.Windows.Input;
using ImageCompressor.ViewModels.SettingsDialog;

namespace ImageCompressor.Views;

public partial class SettingsView
{
    private readonly SettingsViewModel _viewModel;

    public SettingsView()
    {
        InitializeComponent();

        _viewModel = new SettingsViewModel();
        DataContext = _viewModel;
        AutoFolderCombobox.Focus();
    }

    private void LanguageCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        _viewModel.Language_SelectionChangedCommand.Execute(null);
    }

    private void DesignCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        _viewModel.Theme_SelectionChangedCommand.Execute(null);
    }

    private void QualityCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        _viewModel.CmbQuality_SelectionChangedCommand.Execute(null);
    }

    private void AutofolderCombobox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        _viewModel.SaveFolder_SelectionChangedCommand.Execute(null);
    }

    /// <summary>
    /// Checked and Unchecked share one command and differ only in the true or false argument.
    /// </summary>
    private void AutofolderCheckbox_Checked(object sender, RoutedEventArgs e)
    {
        _viewModel.AutoFolderCheckbox_ToggledCommand.Execute(true);
    }

    private void AutoFolderCheckbox_Unchecked(object sender, RoutedEventArgs e)
    {
        _viewModel.AutoFolderCheckbox_ToggledCommand.Execute(false);
    }

    /// <summary>
    /// Only Enter is handled. Other keys return early without marking the event handled.
    /// </summary>
    private void TextboxAutoFolder_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter)
        {
            return;
        }

        // If the text box's Text binding uses WPF's default LostFocus trigger, moving focus first
        // pushes the typed text to the view model before the save command reads it.
        TextboxAutoFolderButton.Focus();
        _viewModel.SaveRenamingAutoFolderCommand.Execute(null);
    }
}
