/*
 * Content item contract: a Guid id, a ContentType kind, a description and an untyped value.
 */
using Bravatec.Core.Enums.CosmosDB;
using System;

namespace Bravatec.Core.Interfaces.Api.Bravatec
{
    public interface IContent
    {
        Guid Id { get; set; }
        ContentType Type { get; set; }
        string Description { get; set; }
        object Value { get; set; }
    }
}
