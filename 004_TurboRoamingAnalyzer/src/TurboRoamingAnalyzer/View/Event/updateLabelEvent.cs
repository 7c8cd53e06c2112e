/*
 * Callback type that carries one status text for a label update.
 */
namespace TurboRoamingAnalyzer.View.Event
{
    public delegate void updateLabelEvent(string updateMessage);
}
