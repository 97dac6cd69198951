namespace PELTARO
{
    /// <summary>
    /// Return codes of the account service (RetCodeMap parses them to messages).
    /// </summary>
    class RetCode
    {
        public const int OK = 0;
        public const int InternalError = 8000;
        public const int NetworkFailed = 8003;
        public const int SDKLoginFailed = 8401;
        public const int LoginVerifyFailed = 8500;
    }
}
