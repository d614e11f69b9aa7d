/*
 * Declares a callback type that takes no arguments and returns nothing.
 */
namespace dradevan.Events
{
    public delegate void VoidCallback();
}
