/*
 * Kinds of long-running work the window can be busy with, from loading to returning back.
 */
namespace TurboRoamingAnalyzer.View.WinForm
{
    public enum TimeConsumeTaskMode
    {
        LoadingRange = 0,
        LoadingFile = 1,
        FilteringData = 2,
        Charting = 3,
        Swaping = 4,
        returningPrevious = 5
    };
}
