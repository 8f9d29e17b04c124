namespace MsgConnect
{
        /// <summary>
        /// Event handler signature that receives the sender and the credential-validation
        /// arguments.
        /// </summary>
        public delegate void MCValidateCredentialsEvent(object Sender, MCValidateCredentialsEventArgs Arg);
}
