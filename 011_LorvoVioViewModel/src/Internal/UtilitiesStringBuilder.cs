using System.Text;

namespace LorvoVio.ViewModel.Internal
{
    public static class UtilitiesStringBuilder
    {
        /// <summary>
        /// Appends the value, preceded by the separator unless the builder is still empty, so
        /// "3", "7" and "9" give "3|7|9".
        /// </summary>
        public static void AppendString(StringBuilder builder, string value, string separator)
        {
            if (builder.Length > 0)
            {
                builder.Append(separator);
            }

            builder.Append(value);
        }
    }
}
