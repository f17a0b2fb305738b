/*
 * Declares a delegate type that takes any object and returns a boolean.
 */
namespace NEnsure
{
    public delegate bool UniquenessBrokenByHandler(object value);
}
