/*
 * Walks a dot-separated attribute path through nested Avro records, matching one field name per
 * segment.
 */
using System.Linq;
using Avro;

namespace EvteTo.UEM.SchemaRegistry.SDK
{
    public static class RecordSchemaExtensions
    {
        public static Field GetFieldByAttributePath(this RecordSchema schema, string attributePath)
        {
            Field field = null;
            foreach (var name in attributePath.Split('.'))
            {
                // The first segment is searched in the given record and each later one in the
                // previous field's schema, so that field must be a record.
                var record = field == null ? schema : (RecordSchema)field.Schema;
                field = record.Fields.Single(recordField => recordField.Name == name);
            }

            return field;
        }
    }
}
