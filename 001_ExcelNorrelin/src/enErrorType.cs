namespace Excel_Norrelin
{
    /// <summary>
    /// markCell's error types by name. markCell takes the type as an int (1 is a missing
    /// mandatory value; 5 shows the caller's own message), so these are int constants.
    /// </summary>
    static class enErrorType
    {
        public const int Missing = 1;
        public const int InvalidFormat = 5;
    }
}
