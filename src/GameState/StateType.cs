namespace GameState
{
    /// <summary>
    /// Game states in start-up order: Launch, Extract, Update, LoadAB, Login, Loading, Game; Logout
    /// returns to Login and Exit quits.
    /// </summary>
    public enum StateType
    {
        Launch = 0,
        Extract,
        Update,
        LoadAB,
        Login,
        Loading,
        Game,
        Logout,
        Exit,
    }
}
