/*
 * Exposes a read-only value of type T.
 */
namespace Evrator.Core
{
    public interface IConverter<T>
    {
        T Value { get; }
    }
}
