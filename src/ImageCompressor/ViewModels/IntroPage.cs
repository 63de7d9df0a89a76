/*
 * Lists five intro pages in order, followed by a Return step.
 */
namespace ImageCompressor.ViewModels
{
    enum IntroPage
    {
        Intro1,
        Intro2,
        Intro3,
        Intro4,
        Intro5,
        Return
    }
}
