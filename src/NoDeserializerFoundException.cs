/*
 * Raised by the deserializer factory for an unregistered type name; GrowlHttpModule catches it to
 * skip that cookie.
 */
using System;

namespace Dralazo.Growler
{
    public class NoDeserializerFoundException : Exception
    {
        public string RequestedTypeName { get; private set; }

        public NoDeserializerFoundException(string typeName)
        {
            RequestedTypeName = typeName;
        }
    }
}
