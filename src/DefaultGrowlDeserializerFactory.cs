/*
 * Keeps deserializers in a dictionary keyed by growl type name; several names may share one
 * instance, as GrowlHttpModule registers them.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public class DefaultGrowlDeserializerFactory : GrowlDeserializerFactory
    {
        private readonly Dictionary<string, GrowlDeserializer> _deserializers;

        public DefaultGrowlDeserializerFactory()
        {
            _deserializers = new Dictionary<string, GrowlDeserializer>();
        }

        /// <summary>
        /// Registering the same name twice, or a null name, throws from Dictionary.Add.
        /// </summary>
        public void RegisterDeserializer(string typename, GrowlDeserializer growlDeserializer)
        {
            _deserializers.Add(typename, growlDeserializer);
        }

        /// <summary>
        /// Matching is case-sensitive; an unknown name throws NoDeserializerFoundException.
        /// </summary>
        public GrowlDeserializer GetDeserializer(string typename)
        {
            if (!_deserializers.ContainsKey(typename))
            {
                throw new NoDeserializerFoundException(typename);
            }

            return _deserializers[typename];
        }
    }
}
