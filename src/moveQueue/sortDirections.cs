/*
 * Sort direction options; none is zero, so it is the default when unset.
 */
namespace moveQueue
{
    public enum sortDirections
    {
        none,
        asc,
        desc
    }
}
