/*
 * Presents a stack shared with GrowlPusherImp as a lister, newest growl first.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public class GrowlListerImp : GrowlLister
    {
        private readonly Stack<Growl> _stack;

        public GrowlListerImp(Stack<Growl> stack)
        {
            _stack = stack;
        }

        /// <summary>
        /// Peek and Pop throw InvalidOperationException on an empty stack, so check CanPop first.
        /// </summary>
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
            return _stack.Count > 0;
        }
    }
}
