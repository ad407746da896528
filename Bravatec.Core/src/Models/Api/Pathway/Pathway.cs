/*
 * Adds nothing to Base, so a pathway is exactly an id, a description and a path.
 */
using Newtonsoft.Json;

namespace Bravatec.Core.Models.Api.Pathway
{
    public class Pathway : Base
    {
    }
}
