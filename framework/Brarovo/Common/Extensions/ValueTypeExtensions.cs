namespace Brarovo.Common.Extensions
{
    public static class ValueTypeExtensions
    {
        /// <summary>
        /// The value, else the type's default (for example Guid.Empty or false).
        /// </summary>
        public static T GetValueOrFakeDefault<T>(this T? value) where T : struct
        {
            return value.HasValue ? value.Value : default(T);
        }
    }
}
