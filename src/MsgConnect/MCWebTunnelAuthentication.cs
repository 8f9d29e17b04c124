namespace MsgConnect
{
        /// <summary>
        /// Names two web tunnel authentication choices, with none as 0 and required as 1.
        /// </summary>
        public enum MCWebTunnelAuthentication : int
        {
                wtaNoAuthentication = 0,
                wtaRequiresAuthentication = 1,
        };
}
