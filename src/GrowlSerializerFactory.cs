/*
 * Finds the serializer for a growl's type name when a cookie is written.
 */
namespace Dralazo.Growler
{
    public interface GrowlSerializerFactory
    {
        GrowlSerializer GetSerializer(string typeName);
    }
}
