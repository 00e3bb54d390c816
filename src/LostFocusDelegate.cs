/*
 * Defines a callback type that takes no arguments and returns nothing.
 */
namespace DaldaTra.SQLEditor
{
    public delegate void LostFocusDelegate();
}
