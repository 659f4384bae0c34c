// Stand-in for Java.Lang.Object: the base of every Android object; disposing releases the Java peer.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases what the object holds; there is no Java peer here to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
