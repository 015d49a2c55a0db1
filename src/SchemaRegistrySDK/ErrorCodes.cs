/*
 * Error kinds carried by SchemaRegistryException: an unknown schema or an unknown field.
 */
namespace EvteTo.UEM.SchemaRegistry
{
    public enum ErrorCodes
    {
        SchemaNotFound,
        FieldNotFound
    }
}
