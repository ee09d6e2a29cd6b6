namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// Null checks that read as a call on any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Tells whether the object is null.
        /// </summary>
        /// <param name="value">The object to check.</param>
        /// <returns>True if null, false if not.</returns>
        public static bool IsNull(this object value)
        {
            return value == null;
        }

        /// <summary>
        /// Tells whether the object is not null.
        /// </summary>
        /// <param name="value">The object to check.</param>
        /// <returns>True if not null, false if null.</returns>
        public static bool IsNotNull(this object value)
        {
            return value != null;
        }
    }
}
