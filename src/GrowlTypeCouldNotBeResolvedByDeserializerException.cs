/*
 * Thrown by DefaultGrowlDeserializer when a "type" value matches none of its three growl kinds; it
 * carries that value.
 */
using System;

namespace Dralazo.Growler
{
    public class GrowlTypeCouldNotBeResolvedByDeserializerException : Exception
    {
        public string GrowlMessageType { get; private set; }

        public GrowlTypeCouldNotBeResolvedByDeserializerException(string growlMessageType)
        {
            GrowlMessageType = growlMessageType;
        }
    }
}
