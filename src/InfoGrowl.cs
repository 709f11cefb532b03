/*
 * A growl tagged "info-growl"; it is sealed, unlike the error and warning kinds.
 */
namespace Dralazo.Growler
{
    public sealed class InfoGrowl : Growl
    {
        public override string TypeName { get { return "info-growl"; } }

        public InfoGrowl(string message)
        {
            Message = message;
        }
    }
}
