/*
 * Enumerates operation kinds; none, declared first, is the default zero value.
 */
namespace moveQueue
{
    public enum actionType
    {
        none,
        move,
        copy,
        delete
    }
}
