/*
 * Prints each listed schema URI with its resolved field count and JSON text, then resolves each
 * command-line attribute path to its field, type and enclosing record.
 */
#:project ../src/SchemaRegistrySDK/SchemaRegistrySDK.csproj
using EvteTo.UEM.SchemaRegistry.SDK;

var client = new SchemaRegistryClient();
var resolver = new SchemaResolver();
foreach (var uri in client.ListSchemas())
{
    Console.WriteLine($"{uri}: {resolver.ResolveSchema(uri).Fields.Count} fields");
    Console.WriteLine(client.GetSchema(uri));
}

foreach (var path in args)
{
    var field = resolver.ResolveAttribute(path);
    Console.WriteLine($"{path}: {field.Name} {field.Schema} in {resolver.ResolveSchemaFromAttribute(path).Fullname}");
}
