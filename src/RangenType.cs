namespace serv
{
    /// <summary>
    /// Area shapes. RECTANGLE uses length and width, CIRCLE and RING the outer and inner radius,
    /// SECTOR the angle.
    /// </summary>
    public enum RangenType
    {
        RECTANGLE,
        CIRCLE,
        RING,
        SECTOR
    }
}
