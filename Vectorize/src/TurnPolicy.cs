/*
 * Declares five turn policies as a plain enum, numbered 0 to 4 in order.
 */
namespace Vectorize {
    public enum TurnPolicy {
        Minority, Majority, Right, Black, White
    }
}
