namespace ChartboostSDK
{
    // Chartboost support for different orientation requirements by publisher
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// Ignore is first, so it is the default value.
        /// </summary>
        Ignore,
        RespectButtons,
        Respect
    }

    // An enum used to represent each type of Chartboost CBClickError
    public enum CBClickError
    {
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    }

    /// <summary>
    /// The advantage to using enums over strings is that the compiler verifies the values.
    /// Ultimately we have to use string values to call the plugin, but on this side enums are awesome.
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// Numbering starts at 1, so default(CBLevelType) matches no named member.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }
}
