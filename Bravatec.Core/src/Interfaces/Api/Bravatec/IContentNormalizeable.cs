/*
 * Content that can also produce a normalized form of type T.
 */
namespace Bravatec.Core.Interfaces.Api.Bravatec
{
    public interface IContentNormalizeable<T>: IContent
    {
        T Normalize();
    }
}
