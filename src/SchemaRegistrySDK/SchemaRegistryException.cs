/*
 * Exception carrying an ErrorCodes value, so callers can tell missing schemas from missing fields;
 * the inner exception is optional.
 */
using System;

namespace EvteTo.UEM.SchemaRegistry
{
    public sealed class SchemaRegistryException : Exception
    {
        public SchemaRegistryException(string message, ErrorCodes errorCode, Exception innerException = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public ErrorCodes ErrorCode { get; }
    }
}
