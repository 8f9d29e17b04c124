namespace MsgConnect
{
        /// <summary>
        /// Event handler signature that receives the sender and the address-translation arguments.
        /// </summary>
        public delegate void MCTranslateAddressEvent(object Sender, MCTranslateAddressEventArgs Args);
}
