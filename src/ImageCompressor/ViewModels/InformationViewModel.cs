/*
 * Steps through the intro wizard pages. The constructor shows the first page, and Next advances
 * the IntroPage value and shows the matching page. Once the value passes the last case, the
 * default branch navigates back to MainView. Each page is built anew and its text blocks are
 * filled from the localized strings. It is then navigated to in the information view's frame,
 * while Header takes the page's title.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ImageCompressor.Localization;
using ImageCompressor.Views;
using System.Windows.Controls;
using WizardPages;

namespace ImageCompressor.ViewModels;

internal partial class InformationViewModel : ObservableObject
{
    [ObservableProperty] private string _header = string.Empty;

    /// <summary>
    /// Starts at Intro1; each Next adds one, and a step past Intro5 gives a value no case lists, so
    /// ShowIntroPage returns to MainView.
    /// </summary>
    private IntroPage _introPage = IntroPage.Intro1;

    public InformationViewModel()
    {
        ShowIntroPage();
    }

    [RelayCommand]
    private void Next()
    {
        _introPage++;
        ShowIntroPage();
    }

    [RelayCommand]
    private static void Return()
    {
        // Leaves the wizard by putting a new MainView into the window frame; nothing happens while
        // that frame is null.
        WindowFrame.Frame?.Navigate(new MainView());
    }

    /// <summary>
    /// The text blocks exist only after the page's InitializeComponent, so they are filled after
    /// the page is built.
    /// </summary>
    private void ShowIntroPage()
    {
        switch (_introPage)
        {
            case IntroPage.Intro1:
                var intro1 = new Intro1();
                intro1.Describetext1.Text = ImageCompressorLoc.wizardPages_intro1;
                ShowPage(intro1, ImageCompressorLoc.wizardPages_intro1_header);
                break;
            case IntroPage.Intro2:
                var intro2 = new Intro2();
                intro2.Describetext2.Text = ImageCompressorLoc.wizardPages_intro2;
                ShowPage(intro2, ImageCompressorLoc.wizardPages_intro2_header);
                break;
            case IntroPage.Intro3:
                var intro3 = new Intro3();
                intro3.Describetext3.Text = ImageCompressorLoc.wizardPages_intro3;
                intro3.Describetext3_2.Text = ImageCompressorLoc.wizardPages_intro3_2;
                ShowPage(intro3, ImageCompressorLoc.wizardPages_intro3_header);
                break;
            case IntroPage.Intro4:
                var intro4 = new Intro4();
                intro4.Describetext5.Text = ImageCompressorLoc.wizardPages_intro5;
                ShowPage(intro4, ImageCompressorLoc.wizardPages_intro5_header);
                break;
            case IntroPage.Intro5:
                var intro5 = new Intro5();
                intro5.Describetext6.Text = ImageCompressorLoc.wizardPages_intro6;
                ShowPage(intro5, ImageCompressorLoc.wizardPages_intro6_header);
                break;
            default:
                Return();
                break;
        }
    }

    private void ShowPage(Page page, string header)
    {
        Header = header;
        // Header changes even when FrameOfInformation is null and the page is not shown.
        InformationView.FrameOfInformation?.Navigate(page);
    }
}
