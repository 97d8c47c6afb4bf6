/*
 * Choices for handling a name clash; rename is zero, so it is the default.
 */
namespace moveQueue
{
    public enum nameConflictActions
    {
        rename,
        overwrite,
        skip
    }
}
