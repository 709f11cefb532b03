/*
 * A growl tagged "error-growl", the key that selects its serializer and deserializer.
 */
namespace Dralazo.Growler
{
    public class ErrorGrowl : Growl
    {
        public override string TypeName { get { return "error-growl"; } }

        public ErrorGrowl(string message)
        {
            Message = message;
        }
    }
}
