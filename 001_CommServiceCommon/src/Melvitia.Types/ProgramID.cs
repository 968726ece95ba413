namespace Melvitia.Types
{
    /// <summary>
    /// Identifies the program that made a download (recorded in the MSX record-info block).
    /// </summary>
    public enum ProgramID : ushort
    {
    }
}
