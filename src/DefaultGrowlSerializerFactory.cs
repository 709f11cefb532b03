/*
 * Maps growl type names to serializers in a dictionary, filled through RegisterSerializer, which
 * the GrowlSerializerFactory interface doesn't expose.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public class DefaultGrowlSerializerFactory : GrowlSerializerFactory
    {
        private readonly Dictionary<string, GrowlSerializer> _serializers;

        public DefaultGrowlSerializerFactory()
        {
            _serializers = new Dictionary<string, GrowlSerializer>();
        }

        /// <summary>
        /// A duplicate or null name throws from Dictionary.Add.
        /// </summary>
        public void RegisterSerializer(string typename, GrowlSerializer growlSerializer)
        {
            _serializers.Add(typename, growlSerializer);
        }

        /// <summary>
        /// Matching is case-sensitive; an unknown name throws NoSerializerFoundException.
        /// </summary>
        public GrowlSerializer GetSerializer(string typeName)
        {
            if (!_serializers.ContainsKey(typeName))
            {
                throw new NoSerializerFoundException(typeName);
            }

            return _serializers[typeName];
        }
    }
}
