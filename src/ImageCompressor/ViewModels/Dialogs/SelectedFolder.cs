/*
 * Lists the folder choices a dialog can offer, including a More option.
 */
namespace ImageCompressor.ViewModels.Dialogs
{
    public enum SelectedFolder
    {
        Pictures,
        Desktop,
        Documents,
        More
    }
}
