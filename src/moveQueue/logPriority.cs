/*
 * Ranks log levels by declaration order: Debug 0, Standard 1, Critical 2.
 */
namespace moveQueue
{
    public enum logPriority
    {
        Debug,
        Standard,
        Critical
    }
}
