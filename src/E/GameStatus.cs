/*
 * Holds Reason, with implicit values 0 to 4, and GameStatus, whose only member is OK.
 */
namespace E {
    public enum Reason {
        None,
        Normal,
        SocketError,
        Initiative,
        Max
    }
    public enum GameStatus {
        OK
    }
}
