/*
 * Raised by the serializer factory for an unregistered type name, which it keeps in
 * RequestedTypeName.
 */
using System;

namespace Dralazo.Growler
{
    public class NoSerializerFoundException : Exception
    {
        public string RequestedTypeName { get; private set; }

        public NoSerializerFoundException(string requestedTypeName)
        {
            RequestedTypeName = requestedTypeName;
        }
    }
}
