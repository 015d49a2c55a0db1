/*
 * Turns a schema URI or a dotted attribute path into parsed Avro records and fields.
 */
using Avro;

namespace EvteTo.UEM.SchemaRegistry.SDK
{
    public interface ISchemaResolver
    {
        Field ResolveAttribute(string attributePath);

        RecordSchema ResolveSchemaFromAttribute(string attributePath);

        RecordSchema ResolveSchema(string schemaUri);
    }
}
