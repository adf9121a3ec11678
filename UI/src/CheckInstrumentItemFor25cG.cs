/*
 * Inherits every check unchanged, so no setting is restricted or corrected for this instrument.
 */
namespace UI
{
    public class CheckInstrumentItemFor25cG : CheckInstrumentItem
    {
    }
}
