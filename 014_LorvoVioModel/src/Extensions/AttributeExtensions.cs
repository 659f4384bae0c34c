/*
 * Translates enum values to and from the text of their Description attributes, falling back to the
 * member name where a member has no such attribute.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace LorvoVio.Model.Extensions
{
    internal static class AttributeExtensions
    {
        public static string GetDescription<T>(this T source)
        {
            // The value's name locates its enum field, so this works only for values that name a
            // single declared member.
            FieldInfo fi = source.GetType().GetField(source.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(
                typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }

            return source.ToString();
        }

        public static T GetValueFromDescription<T>(this string description, T defaultValue) where T : Enum
        {
            var type = typeof(T);

            if (description == null)
            {
                return defaultValue;
            }

            // Members are checked in declaration order and the first match wins; a member with a
            // Description matches only on that text, compared case-sensitively, never on its name.
            foreach (var field in type.GetFields())
            {
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    if (attribute.Description == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }
            }

            return defaultValue;
        }
    }
}
