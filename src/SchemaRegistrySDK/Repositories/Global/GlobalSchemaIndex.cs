/*
 * Shares one list of named Avro schemas across the process. The list is parsed from the assembly's
 * embedded .avsc resources when the singleton is built, and it serves lookups by namespace and
 * name and listings by namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Avro;

namespace EvteTo.UEM.SchemaRegistry.Repositories.Global
{
    public sealed class GlobalSchemaIndex
    {
        public static GlobalSchemaIndex Instance { get; } = new GlobalSchemaIndex();

        private readonly List<NamedSchema> schemas = new List<NamedSchema>();

        private GlobalSchemaIndex()
        {
            var assembly = typeof(GlobalSchemaIndex).Assembly;
            foreach (var resource in assembly.GetManifestResourceNames().Where(name => name.EndsWith(".avsc")))
            {
                using var reader = new StreamReader(assembly.GetManifestResourceStream(resource));
                // The cast throws for a resource whose top-level schema is not named, such as a
                // union.
                schemas.Add((NamedSchema)Schema.Parse(reader.ReadToEnd()));
            }
        }

        public Schema GetSchema(string ns, string name)
        {
            // Namespaces match regardless of case, but names must match exactly; the first match
            // wins, and no match throws SchemaNotFound.
            return schemas.FirstOrDefault(schema =>
                       string.Equals(schema.Namespace, ns, StringComparison.OrdinalIgnoreCase) && schema.Name == name)
                   ?? throw new SchemaRegistryException($"Schema not found. {ns}/{name}", ErrorCodes.SchemaNotFound);
        }

        public IEnumerable<NamedSchema> ListSchemas(string ns = null)
        {
            // Unlike GetSchema, this compares namespaces case-sensitively; a null namespace
            // returns every schema.
            return schemas.Where(schema => ns == null || schema.Namespace == ns);
        }
    }
}
