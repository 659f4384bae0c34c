using System.Runtime.CompilerServices;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// Extensions to the <see cref="object"/> class.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Returns a string with the first part being the fully qualified name of the class and the
        /// second part being the name of the method.
        /// </summary>
        /// <param name="thisPointer">The <see cref="object"/> the extension method is called on.</param>
        /// <param name="callerMethod">
        /// The name of the method calling GetCodeContext. (Extract from the call stack using the
        /// `CallerMemberName` attribute.
        /// </param>
        /// <returns>
        /// Returns a string with the first part being the fully qualified name of the class and the
        /// second part being the name of the method. For example:
        /// `LorvoVio.Model.Internals.RequestCardType.GetTransitionStateIdWithEventId`
        /// </returns>
        public static string GetCodeContext(this object thisPointer, [CallerMemberName] string callerMethod = null)
        {
            // Returns the full runtime type name followed by the caller's member name. A null
            // receiver throws.
            return thisPointer.GetType().FullName + '.' + callerMethod;
        }
    }
}
