using System;
using System.Linq;
using EnsureThat;
using Microsoft.Extensions.Caching.Memory;
using EvteTo.UEM.SchemaRegistry.Repositories.Global;

namespace EvteTo.UEM.SchemaRegistry.SDK
{
    public sealed class SchemaRegistryClient : ISchemaRegistry
    {
        private readonly IMemoryCache memoryCache;
        public SchemaRegistryClient()
        {
            // Entry sizes are counted in UTF-8 bytes in GetSchema, so this limit caps cached
            // schema text at about 256 KiB; when the limit is exceeded, compaction evicts 5% at a
            // time.
            memoryCache = new MemoryCache(new MemoryCacheOptions { SizeLimit = 262144, CompactionPercentage = 0.05 });
        }

        public string GetSchema(string schemaUri)
        {
            Ensure.That(schemaUri).IsNotNullOrEmpty();

            return memoryCache.GetOrCreate(
                schemaUri,
                entry =>
                {
                    if (Uri.TryCreate(schemaUri, UriKind.Absolute, out var uri))
                    {
                        try
                        {
                            var host = uri.Authority;
                            var schemaName = uri.Segments[1];

                            var schema = GlobalSchemaIndex.Instance.GetSchema(host, schemaName);
                            var writtenSchema = schema.ToString();
                            entry.Value = writtenSchema;
                            // MemoryCache rejects entries that have no Size when SizeLimit is set,
                            // so this line is needed.
                            entry.Size = System.Text.Encoding.UTF8.GetByteCount(writtenSchema);
                            return writtenSchema;
                        }
                        catch (IndexOutOfRangeException)
                        {
                            throw new SchemaRegistryException($"Schema URI is invalid. {schemaUri}", ErrorCodes.SchemaNotFound);
                        }
                    }

                    throw new SchemaRegistryException($"Schema URI is invalid. {schemaUri}", ErrorCodes.SchemaNotFound);
                });
        }

        public string[] ListSchemas(string ns = null)
        {
            return GlobalSchemaIndex.Instance.ListSchemas(ns)
                .Select(namedSchema => $"avro://{namedSchema.Namespace}/{namedSchema.Name}").ToArray();
        }
    }
}
