/*
 * Reports whether the device appears rooted. The RootBeer check, without its BusyBox test, runs
 * once on the first IsRooted read, and the result is cached.
 */
using System;
using Android.Content;
using Com.Scottyab.Rootbeer;

namespace NorvoNo.Shared.Droid
{
	public class RootAccessDetector : IRootAccessDetector
	{
        private Context context;
        private Lazy<bool> lazyIsRooted;

        public RootAccessDetector(Context context)
        {
            this.context = context;
            lazyIsRooted = new Lazy<bool>(() =>
            {
                var rootbeer = new RootBeer(context);
                var rooted = rootbeer.IsRootedWithoutBusyBoxCheck;
                return rooted;
            });
        }

        public bool IsRooted => lazyIsRooted.Value;
	}
}
