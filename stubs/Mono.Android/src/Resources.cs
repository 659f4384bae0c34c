// Stand-in for Android.Content.Res.Resources: the app's compiled resources (layouts, drawables, ids).
namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// The id of a named resource, 0 when there is none. Nothing here is drawn, so no resource
        /// table is built and every name is unknown.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return 0;
        }
    }
}
