/*
 * Contract for a named, switchable source of console log text.
 */
namespace ConsoleSources
{
    public interface IConsoleLogSource
    {
        string SourceName { get; }

        bool IsRunning { get; set; }

        string GetText();
    }

}
