using System;

namespace IXVANOR.Cam.GenericCamUI.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The text a results column shows for an enum value, such as "Metric".
        /// </summary>
        public static string ToColumnCaption(this Enum value)
        {
            return value.ToString();
        }
    }
}
