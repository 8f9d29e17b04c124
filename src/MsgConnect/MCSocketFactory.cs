/*
 * Creates client and server sockets through overridable factory methods. After each socket is
 * built, CreateClientSocket and CreateServerSocket raise OnSocketCreation with the new socket and
 * its side, so subscribers can configure it before it is used. MCStdSocketFactory returns an
 * MCStdSocket for both sides.
 */
using System;
using System.ComponentModel;
namespace MsgConnect
{
    /// <summary>
    /// Event data passed to OnSocketCreation: the new socket and the side it was made for.
    /// </summary>
    public class MCSocketCreationEventArgs :System.EventArgs
    {
        private MCSocket Socket;
        private MCSocketSide SocketSide;
        public MCSocket CreatedSocket { get { return Socket; } }
        public MCSocketSide Side { get { return SocketSide; } }
        public MCSocketCreationEventArgs(MCSocket socket,
            MCSocketSide socketSide)
        {
            Socket = socket;
            SocketSide = socketSide;
        }
    }
    public abstract class MCSocketFactory:System.ComponentModel.Component
    {
        private event MCSocketCreationEvent FOnSocketCreation;
        public MCSocketFactory()
        {
            FOnSocketCreation = null;
        }

        protected abstract MCSocket DoCreateClientSocket();
        protected abstract MCSocket DoCreateServerSocket();
        /// <summary>
        /// Builds the socket through DoCreateClientSocket, then raises the event with issClient;
        /// the event is skipped when there are no handlers.
        /// </summary>
        internal MCSocket CreateClientSocket()
        {
            MCSocket Result;
            Result = this.DoCreateClientSocket();
            if(FOnSocketCreation!=null)
                FOnSocketCreation(this,new MCSocketCreationEventArgs(Result,
                    MCSocketSide.issClient));
            return Result;
        }

        internal MCSocket CreateServerSocket()
        {
            MCSocket Result;
            Result = this.DoCreateServerSocket();
            if (FOnSocketCreation != null)
                FOnSocketCreation(this, new MCSocketCreationEventArgs(Result,
                      MCSocketSide.issServer));
            return Result;
        }

        /// <summary>
        /// Wraps the private event so that handlers can only be added and removed from outside, not
        /// invoked.
        /// </summary>
        public event MCSocketCreationEvent OnSocketCreation
        {
            add
            {
                FOnSocketCreation += value;
            }
            remove
            {
                FOnSocketCreation -= value;
            }
        }
    }
    /// <summary>
    /// Default factory that uses one socket type for both the client and the server side.
    /// </summary>
    [ToolboxItem(false)]
    public class MCStdSocketFactory:MCSocketFactory
    {
        protected override MCSocket DoCreateClientSocket()
        {
            return new MCStdSocket();
        }

        protected override MCSocket DoCreateServerSocket()
        {
            return new MCStdSocket();
        }
    }
}
