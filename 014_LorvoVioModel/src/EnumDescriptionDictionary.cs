using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace LorvoVio.Model
{
    /// <summary>
    /// Dictionary mapping enum values (the key) to their description (value)
    /// </summary>
    /// <typeparam name="TEnum">The enum type. An instance of <see cref="EnumDescriptionDictionary{T}"/> will be created using all Enum values of <see cref="TEnum"/>.</typeparam>
    public class EnumDescriptionDictionary<TEnum> : Dictionary<TEnum, string>
        where TEnum : struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// The enum check happens at run time because the generic constraint cannot require an
        /// enum. If TEnum is not an enum, this throws NotSupportedException.
        /// </summary>
        public EnumDescriptionDictionary()
        {
            if (!typeof(TEnum).IsEnum)
            {
                throw new NotSupportedException("Generic parameter T must be of type Enum.");
            }

            // Public static fields of an enum type are exactly its named members.
            var fields = typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static);

            foreach (FieldInfo f in fields)
            {
                var descriptionAttribute = f.GetCustomAttribute<DescriptionAttribute>();

                if (descriptionAttribute != null)
                {
                    var description = descriptionAttribute.Description;

                    // A missing or empty description falls back to the member name. For example, a
                    // member called Active with no attribute maps to "Active".
                    if (!string.IsNullOrEmpty(description))
                    {
                        Add((TEnum)Enum.Parse(typeof(TEnum), f.Name), description);
                        continue;
                    }
                }

                // Two names with the same value parse to the same key, and the second Add throws
                // ArgumentException.
                Add((TEnum)Enum.Parse(typeof(TEnum), f.Name), f.Name);
            }
        }
    }
}
