/*
 * A growl tagged "warning-growl", the key that selects its serializer and deserializer.
 */
namespace Dralazo.Growler
{
    public class WarningGrowl : Growl
    {
        public override string TypeName { get { return "warning-growl"; } }

        public WarningGrowl(string message)
        {
            Message = message;
        }
    }
}
