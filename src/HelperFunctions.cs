/// <summary>
/// Maps a sector index 0 to 2 to the one before it, wrapping 0 to 2; any other value simply has one
/// subtracted.
/// </summary>
public class HelperFunctions
{
    public HelperFunctions()
    {
    }

    public static int GetPreviousSectorIndex(int lastRecordedSector)
    {
        int sectorindexzero = -1;

        if (lastRecordedSector != 0)
        {
            sectorindexzero = lastRecordedSector - 1;
        }
        else
        {
            sectorindexzero = 2;
        }

        return sectorindexzero;
    }
}
