/*
 * Connection states with implicit values 0 to 3, starting at None.
 */
namespace E {
    public enum ConnectionState {
        None,
        Connecting,
        Connected,
        Disconnected
    }
}
