/*
 * Static entry point for application code: growls go to, and come from, whatever resolver
 * GrowlHttpModule installed, and with none installed a null resolver drops pushes and reports
 * nothing.
 */
using System.Collections.Generic;

namespace Dralazo.Growler
{
    public static class GrowlSystem
    {
        private static GrowlResolver GrowlResolver
        {
            // While unset, a new null resolver is made on every read and never stored.
            get { return _growlResolver ?? new NullGrowlResolver(); }
            set
            {
                _growlResolver = value;
            }
        }

        private static GrowlResolver _growlResolver;

        /// <summary>
        /// Lazy and draining: each yielded growl is popped, so a second enumeration, or EndRequest,
        /// finds it gone.
        /// </summary>
        public static IEnumerable<Growl> Growls
        {
            get
            {
                var growlLister = GrowlResolver.GetLister();

                while (growlLister.CanPop())
                {
                    yield return growlLister.Pop();
                }
            }
        }

        public static void SetResolver(GrowlResolver growlResolver)
        {
            GrowlResolver = growlResolver;
        }

        public static void Growl(Growl growl)
        {
            var growlPusher = GrowlResolver.GetPusher();
            growlPusher.Growl(growl);
        }

        public static bool HasGrowls()
        {
            var growlLister = GrowlResolver.GetLister();
            return growlLister.CanPop();
        }
    }
}
