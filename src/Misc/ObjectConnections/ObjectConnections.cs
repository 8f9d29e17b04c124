/*
 * Links every pair of connectors in an array to each other, or unlinks them, then checks the
 * result in both directions. connect and disconnect call the IConnectable methods for each ordered
 * pair of distinct non-null entries, so each link is requested from both ends. The private array
 * checks then repeat the same double loop and throw InvalidStateException at the first pair whose
 * state doesn't match.
 */
using Misc.Exceptions;
namespace Misc.ObjectConnections {
    public static class ObjectConnections {
        /// <summary>
        /// Null entries are skipped; n non-null connectors get n*(n-1) connect calls, so 3
        /// connectors give 6.
        /// </summary>
        public static void connect<T>(IConnectable<T>[] connectors) {
            for (int i = 0; i < connectors.Length; i++) {
                for (int j = 0; j < connectors.Length; j++) {
                    if (i != j && connectors[i] != null && connectors[j] != null) {
                        connectors[i].connect(connectors[j]);
                    }
                }
            }
            // The check runs only after all calls, so when it throws, every link already made
            // stays in place.
            checkConnected(connectors);
        }
        public static void disconnect<T>(IConnectable<T>[] connectors) {
            for (int i = 0; i < connectors.Length; i++) {
                for (int j = 0; j < connectors.Length; j++) {
                    if (i != j && connectors[i] != null && connectors[j] != null) {
                        connectors[i].disconnect(connectors[j]);
                    }
                }
            }
            checkDisconnected(connectors);
        }

        /// <summary>
        /// Both directions are tested because one side's isConnectedTo says nothing about the
        /// other's; the message names the side that lacks the link.
        /// </summary>
        public static void checkConnected<T>(IConnectable<T> connector0, IConnectable<T> connector1) {
            if (!connector0.isConnectedTo(connector1)) {
                throw new InvalidStateException("Connector {0} is not connected to connecttor {1}", connector0.InstanceID, connector1.InstanceID);
            }
            if (!connector1.isConnectedTo(connector0)) {
                throw new InvalidStateException("Connector {0} is not connected to connecttor {1}", connector1.InstanceID, connector0.InstanceID);
            }
        }

        public static void checkDisconnected<T>(IConnectable<T> connector0, IConnectable<T> connector1) {
            if (connector0.isConnectedTo(connector1)) {
                throw new InvalidStateException("Connector {0} is still connected to connecttor {1}", connector0.InstanceID, connector1.InstanceID);
            }
            if (connector1.isConnectedTo(connector0)) {
                throw new InvalidStateException("Connector {0} is still connected to connecttor {1}", connector1.InstanceID, connector0.InstanceID);
            }
        }

        /// <summary>
        /// Each unordered pair is checked twice, once from each end, even though the pair check
        /// already tests both directions.
        /// </summary>
        private static void checkConnected<T>(IConnectable<T>[] connectors) {
            for (int i = 0; i < connectors.Length; i++) {
                for (int j = 0; j < connectors.Length; j++) {
                    if (i != j && connectors[i] != null && connectors[j] != null) {
                        checkConnected(connectors[i], connectors[j]);
                    }
                }
            }
        }

        private static void checkDisconnected<T>(IConnectable<T>[] connectors) {
            for (int i = 0; i < connectors.Length; i++) {
                for (int j = 0; j < connectors.Length; j++) {
                    if (i != j && connectors[i] != null && connectors[j] != null) {
                        checkDisconnected(connectors[i], connectors[j]);
                    }
                }
            }
        }
    }
}
