/*
 * Shared enums for run state, capture mode, icon slots and reload action.
 */
namespace Transformer.View
{
    public enum RunState { Start, Stop};
    public enum CaptureSate { FileOnly, Live};
    public enum IconMappingIdx { GreenLight, RedLight, Start, Stop, Pause, Icon};
    public enum ReloadState { Return, Close };
}
