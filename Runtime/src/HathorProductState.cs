namespace Runtime
{
    //The state of product(core)
    public enum HathorProductState
    {
        /// <summary>
        /// Values are explicit; keep them fixed if they are stored or compared numerically.
        /// </summary>
        Pro = 0,
        Lite = 1,
        Trial = 2,
        TrialExpired = 3,
        Free = 4,
        Invalid = 5
    }
}
