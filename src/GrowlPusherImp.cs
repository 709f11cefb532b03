/*
 * Pushes onto the stack shared with GrowlListerImp, so the latest growl is listed first.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public class GrowlPusherImp : GrowlPusher
    {
        private readonly Stack<Growl> _stack;

        public GrowlPusherImp(Stack<Growl> stack)
        {
            _stack = stack;
        }

        public void Growl(Growl growl)
        {
            _stack.Push(growl);
        }
    }
}
