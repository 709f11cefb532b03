/*
 * Base notice: a message and a type name that selects its (de)serializer.
 */
namespace Dralazo.Growler
{
    public abstract class Growl
    {
        public virtual string Message { get; set; }

        public abstract string TypeName { get; }
    }
}
