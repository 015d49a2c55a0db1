using System;
using System.Linq;
using Avro;
using EnsureThat;
using EvteTo.UEM.SchemaRegistry.Repositories.Global;

namespace EvteTo.UEM.SchemaRegistry.SDK
{
    public sealed class SchemaResolver : ISchemaResolver
    {
        public Field ResolveAttribute(string attributePath)
        {
            Ensure.That(attributePath).IsNotNullOrWhiteSpace();

            try
            {
                var schema = ResolveSchemaFromAttribute(attributePath);
                // This drops the namespace and schema name, so "orders.Order.customer.id" leaves
                // "customer.id"; a two-segment path leaves an empty string.
                var attribute = string.Join(".", attributePath.Split('.').Skip(2));
                return schema.GetFieldByAttributePath(attribute);
            }
            catch (Exception exception)
            {
                throw new SchemaRegistryException($"Invalid attribute format or schema not found. {attributePath}.",
                    ErrorCodes.FieldNotFound, exception);
            }
        }

        public RecordSchema ResolveSchemaFromAttribute(string attributePath)
        {
            Ensure.That(attributePath).IsNotNullOrWhiteSpace();

            var attributeValues = attributePath.Split('.');

            try
            {
                var @namespace = attributeValues[0];
                var name = attributeValues[1];
                return ResolveSchema($"avro://{@namespace}/{name}");
            }
            catch (Exception exception)
            {
                throw new SchemaRegistryException($"Invalid attribute path format or schema not found. {attributePath}.",
                    ErrorCodes.FieldNotFound, exception);
            }
        }

        public RecordSchema ResolveSchema(string schemaUri)
        {
            Ensure.That(schemaUri).IsNotNullOrWhiteSpace();

            if (Uri.TryCreate(schemaUri, UriKind.Absolute, out var uri))
            {
                try
                {
                    var host = uri.Authority;
                    var schemaName = uri.Segments[1];
                    // The as cast yields null rather than throwing when the indexed schema is not
                    // a record.
                    return GlobalSchemaIndex.Instance.GetSchema(host, schemaName) as RecordSchema;
                }
                catch (Exception exception)
                {
                    throw new SchemaRegistryException($"Schema URI is invalid. {schemaUri}", ErrorCodes.FieldNotFound,
                        exception);
                }
            }

            throw new SchemaRegistryException($"Schema URI is invalid. {schemaUri}", ErrorCodes.FieldNotFound);
        }
    }
}
