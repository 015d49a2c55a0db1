/*
 * Gets one schema's text by URI and lists schemas, optionally within one namespace.
 */
namespace EvteTo.UEM.SchemaRegistry.SDK
{
    public interface ISchemaRegistry
    {
        string GetSchema(string schemaUri);

        string[] ListSchemas(string ns = null);
    }
}
