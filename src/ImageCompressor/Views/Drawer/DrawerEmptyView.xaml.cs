/*
 * Builds a view whose constructor only loads its XAML-defined content.
 */
namespace ImageCompressor.Views.Drawer;

public partial class DrawerEmptyView
{
    public DrawerEmptyView()
    {
        InitializeComponent();
    }
}
