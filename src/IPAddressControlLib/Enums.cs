/*
 * Internal enums naming a direction, an edit action and a selection mode.
 */
namespace IPAddressControlLib
{
    internal enum Direction
    {
        Forward,
        Reverse
    }

    internal enum Action
    {
        None,
        Trim,
        Home,
        End
    }

    internal enum Selection
    {
        None,
        All
    }
}
