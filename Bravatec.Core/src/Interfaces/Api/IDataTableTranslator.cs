/*
 * Contract for turning a whole DataTable into one T result.
 */
using System.Data;

namespace Bravatec.Core.Interfaces.Api
{

    public interface IDataTableTranslator<T>
    {
        T Translate(DataTable table);
    }
}
