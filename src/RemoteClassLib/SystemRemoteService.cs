using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Misc.Exceptions;
using Misc.Intellispec;

namespace RemoteClassLib
{
    public static class SystemRemoteService
    {
        /// <summary>
        /// The well known name for the SystemRemote object.
        /// </summary>
        public static readonly string _ServiceName = "SystemRemote";

        /// <summary>
        /// The well known port for the SystemRemote object.
        /// </summary>
        public static readonly int _Port = 8184;

        /// <summary>
        /// The url for connecting to the SystemRemote object.
        /// </summary>
        public static readonly string _URL = string.Format("tcp://127.0.0.1:{0}/{1}", _Port, _ServiceName);

        /// <summary>
        /// Starts listening on the well known SystemRemote port.
        /// </summary>
        public static void StartListening()
        {
            // The empty name lets this channel register alongside other TCP channels in the
            // process without a name clash.
            IDictionary properties = new Hashtable();
            properties["name"] = "";
            properties["port"] = _Port;
            properties["bindTo"] = "127.0.0.1";
            properties["rejectRemoteRequests"] = true;
            TcpServerChannel channel = new TcpServerChannel(properties, null);
            try
            {
                // Registration fails if the port is already bound by another channel or program.
                // The error is traced and rethrown wrapped, so startup cannot carry on silently.
                ChannelServices.RegisterChannel(channel, false);
            }
            catch (RemotingException ex)
            {
                TraceLine("ERROR starting remote service on tcp port " + _Port + "; channel may be in use by a different program.");
                TraceLine("Message: " + ex.Message);
                throw new PropagatedException(ex);
            }
        }

        /// <summary>
        /// This caches the first proxy for the life of the process. It is never reset, so a console
        /// app that restarts on the same URL is still reached through the same proxy.
        /// </summary>
        private static ISystemRemote _SystemRemote { get; set; }

        /// <summary>
        /// Get the object for calling remote methods.
        /// This method checks for a null response, thus
        /// the object can still be null afterwards.
        /// </summary>
        /// <returns></returns>
        public static ISystemRemote GetObject()
        {
            // Unsynchronized lazy creation: concurrent first calls may each create a proxy, and
            // the last one written wins. Since they all target the same URL, this is harmless.
            if (_SystemRemote == null)
            {
                _SystemRemote = (ISystemRemote)Activator.GetObject(typeof(ISystemRemote), _URL);
            }

            return _SystemRemote;
        }

        /// <summary>
        /// Start the service on our well known port.
        /// </summary>
        /// <param name="type"></param>
        public static void StartService(Type type)
        {
            // The check matches on the interface's simple name only, so an unrelated interface
            // with the same name would also pass.
            if (type.GetInterface(typeof(ISystemRemote).Name) == null)
            {
                throw new ArgumentException(string.Format("The passed type must implement interface {0}", typeof(ISystemRemote).Name));
            }

            // In Singleton mode one server instance handles every client call, so state in the
            // implementing type is shared across lanes.
            RemotingConfiguration.RegisterWellKnownServiceType(type, _ServiceName, WellKnownObjectMode.Singleton);

            // The type is registered before the channel opens, so no call can arrive for a service
            // that is not registered yet.
            StartListening();
        }

        private static void TraceLine(string fmt, params object[] args)
        {
            DebugOut.TraceLine("SystemRemoteService", fmt, args);
        }
    }
}
