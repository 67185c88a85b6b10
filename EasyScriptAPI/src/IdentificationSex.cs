namespace EasyScriptAPI
{
    /// <summary>
    /// This enumeration lists the sex of the party in a non-financial identification card.
    /// </summary>
    public enum IdentificationSex
    {
        /// <summary>
        /// Only two values exist, so a sex outside these has no member to map to.
        /// </summary>
        MALE, FEMALE
    }
}
