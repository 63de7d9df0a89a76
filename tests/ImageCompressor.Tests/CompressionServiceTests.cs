/*
 * Runs CompressionService against real files in a fresh temp folder. The inputs are JPEG and PNG
 * images drawn by ImageMagick at quality 100, a text file, an unreadable .jpg and a token
 * cancelled in advance. Each test uses the shared Instanz and the static CompressionFolderPath.
 * xUnit runs the constructor before each test, and it points that path at an out folder inside the
 * test's own temp folder. Dispose deletes the temp folder with everything in it.
 */
using ImageCompressor.Services;
using ImageMagick;

namespace ImageCompressor.Tests;

public class CompressionServiceTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory().FullName;
    private readonly CompressionService _compressionService = CompressionService.Instanz;

    public CompressionServiceTests()
    {
        CompressionService.CompressionFolderPath = Path.Combine(_folder, "out");
    }

    public void Dispose() => Directory.Delete(_folder, true);

    private string MakeImage(string name, MagickFormat format)
    {
        var path = Path.Combine(_folder, name);
        // plasma: draws a random 120 by 80 picture; saved at quality 100, the JPEG is expected to
        // be larger than its quality-60 copy.
        using var image = new MagickImage("plasma:", 120, 80);
        image.Quality = 100;
        image.Write(path, format);
        return path;
    }

    [Fact]
    public void CompressImages_WritesEachImageInItsOwnFormatAndCountsUnsupportedFiles()
    {
        var jpg = MakeImage("photo.jpg", MagickFormat.Jpeg);
        var png = MakeImage("drawing.png", MagickFormat.Png);
        var text = Path.Combine(_folder, "notes.txt");
        File.WriteAllText(text, "not an image");

        _compressionService.CompressImages([jpg, png, text], 60, CancellationToken.None);

        // Only the two images reach the out folder; the text file is counted, not written.
        Assert.Equal(2, Directory.GetFiles(CompressionService.CompressionFolderPath).Length);
        Assert.Equal(MagickFormat.Jpeg, new MagickImageInfo(Path.Combine(CompressionService.CompressionFolderPath, "photo.jpg")).Format);
        Assert.Equal(MagickFormat.Png, new MagickImageInfo(Path.Combine(CompressionService.CompressionFolderPath, "drawing.png")).Format);
        Assert.Equal(60u, new MagickImageInfo(Path.Combine(CompressionService.CompressionFolderPath, "photo.jpg")).Quality);
        Assert.Equal(2, _compressionService.ImageDropCount);
        Assert.Equal(1, _compressionService.NotSupportedCount);
        Assert.Equal(0, _compressionService.FailedCount);
        Assert.Equal([".jpg", ".png"], _compressionService.CompressedImages.Select(image => image.Extension));
        Assert.All(_compressionService.CompressedImages, image =>
        {
            Assert.Equal(60, image.Quality);
            Assert.Equal(new FileInfo(Path.Combine(_folder, image.ImageName)).Length, image.OriginalSize);
            Assert.Equal(new FileInfo(image.ImagePath).Length, image.CompressedSize);
        });
        // Only the JPEG, first in the list, is checked to have shrunk.
        Assert.True(_compressionService.CompressedImages[0].CompressedSize < _compressionService.CompressedImages[0].OriginalSize);
    }

    [Fact]
    public void CompressImages_CountsAnUnreadableImageAsFailed()
    {
        var broken = Path.Combine(_folder, "broken.jpg");
        File.WriteAllText(broken, "not a jpeg");

        // The broken file comes first, so the photo in the result shows that one failure does not
        // stop the loop.
        _compressionService.CompressImages([broken, MakeImage("photo.jpg", MagickFormat.Jpeg)], 60, CancellationToken.None);

        Assert.Equal(1, _compressionService.FailedCount);
        Assert.Equal("photo.jpg", Assert.Single(_compressionService.CompressedImages).ImageName);
    }

    [Fact]
    public void CompressImages_StopsWhenCancelled()
    {
        var jpg = MakeImage("photo.jpg", MagickFormat.Jpeg);

        // The token is cancelled before the call, so the loop breaks before the first image; the
        // out folder is still created, which GetFiles needs.
        _compressionService.CompressImages([jpg], 60, new CancellationToken(true));

        Assert.Empty(_compressionService.CompressedImages);
        Assert.Equal(0, _compressionService.ImageDropCount);
        Assert.Empty(Directory.GetFiles(CompressionService.CompressionFolderPath));
    }
}
