/// <summary>
/// Three result states with fixed values: Untouched 0, Lost 1, Won 2.
/// </summary>
public enum EResult {
    Untouched = 0,
    Lost      = 1,
    Won       = 2
}
