/*
 * xUnit tests pin the client and resolver behaviour for the uem Device schema: JSON text and its
 * reuse, listing by namespace, resolving records and nested fields, and the error codes and
 * argument checks for bad or blank input.
 */
using System;
using Xunit;

namespace EvteTo.UEM.SchemaRegistry.SDK.Tests
{
    public class SchemaRegistrySDKTests
    {
        private const string DeviceUri = "avro://uem/Device";
        /// <summary>
        /// xUnit creates a fresh class instance for each test, so each test gets its own client and
        /// resolver.
        /// </summary>
        private readonly SchemaRegistryClient client = new SchemaRegistryClient();
        private readonly SchemaResolver resolver = new SchemaResolver();

        [Fact]
        public void GetSchemaGivesCachedJson()
        {
            var json = client.GetSchema(DeviceUri);
            Assert.Contains("\"name\":\"Device\"", json);
            // Assert.Same checks reference identity, so the second call must return the very same
            // string instance, not just equal text.
            Assert.Same(json, client.GetSchema(DeviceUri));
        }

        [Fact]
        public void ListSchemasGivesUrisOfAllOrOneNamespace()
        {
            Assert.Contains(DeviceUri, client.ListSchemas());
            Assert.Contains(DeviceUri, client.ListSchemas("uem"));
            // An unknown namespace gives an empty result rather than an exception.
            Assert.Empty(client.ListSchemas("none"));
        }

        [Fact]
        public void ResolveSchemaGivesRecord()
        {
            Assert.Equal("uem.Device", resolver.ResolveSchema(DeviceUri).Fullname);
        }

        [Fact]
        public void ResolveSchemaFromAttributeGivesRecord()
        {
            Assert.Equal("uem.Device", resolver.ResolveSchemaFromAttribute("uem.Device.id").Fullname);
        }

        [Fact]
        public void ResolveAttributeWalksNestedRecords()
        {
            // Resolution descends through nested records, so location must itself be a record that
            // holds city.
            Assert.Equal("city", resolver.ResolveAttribute("uem.Device.location.city").Name);
        }

        [Theory]
        [InlineData("avro://uem/Unknown")]
        [InlineData("avro://uem")]
        [InlineData("no uri")]
        public void BadUriIsNotFound(string uri)
        {
            Assert.Equal(ErrorCodes.SchemaNotFound, Assert.Throws<SchemaRegistryException>(() => client.GetSchema(uri)).ErrorCode);
            Assert.Equal(ErrorCodes.FieldNotFound, Assert.Throws<SchemaRegistryException>(() => resolver.ResolveSchema(uri)).ErrorCode);
        }

        [Theory]
        [InlineData("uem.Device.unknown")]
        [InlineData("uem.Device.id.city")]
        [InlineData("uem.Device")]
        public void BadAttributePathIsNotFound(string path)
        {
            Assert.Equal(ErrorCodes.FieldNotFound, Assert.Throws<SchemaRegistryException>(() => resolver.ResolveAttribute(path)).ErrorCode);
        }

        [Fact]
        public void BlankArgumentIsRefused()
        {
            // Blank input raises a plain ArgumentException, not a SchemaRegistryException; both an
            // empty string and a single space are refused.
            Assert.Throws<ArgumentException>(() => client.GetSchema(""));
            Assert.Throws<ArgumentException>(() => resolver.ResolveAttribute(" "));
            Assert.Throws<ArgumentException>(() => resolver.ResolveSchemaFromAttribute(" "));
            Assert.Throws<ArgumentException>(() => resolver.ResolveSchema(" "));
        }
    }
}
