using System;
using System.Reflection;
using System.ComponentModel;
namespace clsReference
{
    public static class ENUMConverter
    {
        /// <summary>
        /// String to enum
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static T StrToEnum<T>(this String data,bool ignoreCase = true)
        {
            // Unknown names throw ArgumentException. Numeric strings are also accepted and may
            // yield undefined values.
            return (T)Enum.Parse(typeof(T), data, ignoreCase);
        }

        /// <summary>
        /// Int to enum
        /// </summary>
        /// <typeparam name="T">Enum</typeparam>
        /// <param name="data">Int</param>
        /// <returns></returns>
        public static T IntToEnum<T>(int data)
        {
            // The boxed int unboxes only when T's underlying type is int. For byte-based enums
            // such as cBohum or cSend this throws InvalidCastException. Out-of-range numbers are
            // not rejected.
            return (T)(object)data;
        }


        /// <summary>
        /// Enum에 설정된 Description값을 가져옴
        /// </summary>
        /// <param name="e">Enum</param>
        /// <returns></returns>
        public static String getDescription(Enum e)
        {
            Type type = e.GetType();

            foreach (MemberInfo mInfo in type.GetMember(e.ToString()))
            {
                foreach (Attribute attr in mInfo.GetCustomAttributes(typeof(DescriptionAttribute), false))
                {
                    DescriptionAttribute descriptionAttr = (DescriptionAttribute)attr;

                    return descriptionAttr.Description;
                }
            }
            // Also used for flag combinations or undefined values, which have no matching member.
            return e.ToString();
        }



    }
}
