namespace EvleTix.Library
{
    /// <summary>
    /// The symbol names the geometry tools show beside their inputs.
    /// </summary>
    internal static class MathNames
    {
        internal const string a = "a", b = "b", c = "c", d = "d", d1 = "d1", d2 = "d2", h = "h", ha = "ha", hb = "hb", hc = "hc", n = "n", r = "r", R = "R";
    }
}
