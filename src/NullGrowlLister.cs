/*
 * Empty lister used when no resolver is set: CanPop is always false, and Peek or Pop throw
 * InvalidOperationException because the stack never gets items.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public class NullGrowlLister : GrowlLister
    {
        private readonly Stack<Growl> _stack;

        public NullGrowlLister()
        {
            _stack = new Stack<Growl>();
        }

        public Growl Peek()
        {
            return _stack.Peek();
        }

        public Growl Pop()
        {
            return _stack.Pop();
        }

        public bool CanPop()
        {
            return false;
        }
    }
}
