/*
 * Builds the drawer's cover-flow view, publishes its CoverFlow in a static field for other code,
 * and forwards mouse-wheel scrolling to the view model.
 */
using System.Windows.Input;
using ImageCompressor.ViewModels;
using ImageCompressor.ViewModels.Drawer;
using HandyControl.Controls;

namespace ImageCompressor.Views.Drawer;

public partial class DrawerContentView
{
    public static CoverFlow? ImageCoverFlow;

    public DrawerContentView()
    {
        InitializeComponent();

        ImageCoverFlow = CoverFlowMain;
        this.DataContext = new DrawerContentViewModel();
    }

    /// <summary>
    /// A null data context skips the call, but a data context of another type makes the cast throw.
    /// </summary>
    private void CoverFlowMain_MouseWheel(object sender, MouseWheelEventArgs e)
    {
        ((DrawerContentViewModel?)DataContext)?.ImageCoverFlow_MouseWheel(sender, e);
    }
}
