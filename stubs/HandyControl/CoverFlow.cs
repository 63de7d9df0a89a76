// Stands in for HandyControl's CoverFlow: shows one of the images given to it at a time.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace HandyControl.Controls;

public class CoverFlow : Image
{
    private readonly List<string> _imagePaths = new();
    private int _index;

    public void AddRange(IEnumerable<string> imagePaths)
    {
        _imagePaths.AddRange(imagePaths);
        ShowCurrent();
    }

    /// <summary>
    /// Prev and Next stop at the first and last image; they do not wrap.
    /// </summary>
    public void Prev()
    {
        _index = Math.Max(_index - 1, 0);
        ShowCurrent();
    }

    public void Next()
    {
        _index = Math.Min(_index + 1, _imagePaths.Count - 1);
        ShowCurrent();
    }

    protected override void OnMouseWheel(MouseWheelEventArgs e)
    {
        base.OnMouseWheel(e);

        if (e.Delta > 0)
        {
            Prev();
        }
        else
        {
            Next();
        }
    }

    private void ShowCurrent()
    {
        if (_imagePaths.Count == 0)
        {
            return;
        }

        // Loaded at once, so the file is not kept open and its folder can be deleted.
        var image = new BitmapImage();
        image.BeginInit();
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.UriSource = new Uri(_imagePaths[_index]);
        image.EndInit();
        Source = image;
    }
}
