namespace serv
{
    /// <summary>
    /// Animation states the animator state behaviours report to Lua.
    /// </summary>
    public enum BINGHUO
    {
        BINHUO_ANIMASTATE_IDLE,
        BINHUO_ANIMASTATE_RUN,
        BINHUO_ANIMASTATE_SKILL,
        BINHUO_ANIMASTATE_HIT,
        BINHUO_ANIMASTATE_DEAD
    }
}
