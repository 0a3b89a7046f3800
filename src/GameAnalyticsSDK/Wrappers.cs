namespace GameAnalyticsSDK
{
    /// <summary>
    /// Game analytics error severity.
    /// </summary>
    public enum GAErrorSeverity
    {
        /// <summary>
        /// Undefined is 0 here and in the enums below, so an unset value reads as Undefined.
        /// </summary>
        Undefined = 0,
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }

    /// <summary>
    /// Game analytics gender.
    /// </summary>
    public enum GAGender
    {
        Undefined = 0,
        /// <summary>
        /// male and female take 1 and 2 implicitly.
        /// </summary>
        male,
        female
    }

    /// <summary>
    /// Game analytics progression status.
    /// </summary>
    public enum GAProgressionStatus
    {
        Undefined = 0,
        /// <summary>
        /// Start, Complete and Fail follow as 1, 2 and 3.
        /// </summary>
        Start,
        Complete,
        Fail
    }

    /// <summary>
    /// A flow type to be specified with every source and sink resource event
    /// </summary>
    public enum GAResourceFlowType
    {
        Undefined = 0,
        Source,
        Sink
    }
}
