namespace AutonomousMaintenance.Model
{
    /// <summary>
    /// The kind of maintenance interval, as stored in the wartungArt column.
    /// </summary>
    public enum EWartungArt
    {
        Stueck = 0,
        Datum = 1
    }
}
