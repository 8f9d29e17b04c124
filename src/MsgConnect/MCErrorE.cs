namespace MsgConnect
{
        /// <summary>
        /// Error codes under the names the socket transport uses; the values are those of MCError.
        /// </summary>
        public enum MCErrorE : int
        {
                IMERR_INVDESTINATION = MCError.BadDestinationName,
                IMERR_DELIVERYFAILED = MCError.GenTransportFailure,
                IMERR_INVALID_CREDENTIALS = MCError.WrongCredentials,
        };
}
