/*
 * Registry of deserializers by growl type name, consulted once per cookie read.
 */
namespace Dralazo.Growler
{
    public interface GrowlDeserializerFactory
    {
        void RegisterDeserializer(string typename, GrowlDeserializer growlDeserializer);
        GrowlDeserializer GetDeserializer(string typename);
    }
}
