/*
 * Kinds of long-running tasks, numbered from zero starting with LoadingRange.
 */
using System.Windows.Forms;

namespace Transformer.View.WinForm
{
    public enum TimeConsumeTaskMode
    {
        LoadingRange = 0,
        LoadingFile,
        FilteringData,
        Charting,
        Swaping,
        returningPrevious
    }
}
