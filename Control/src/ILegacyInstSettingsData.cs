namespace Control
{
    /// <summary>
    /// The settings read from a legacy instrument (CM5InstSettingsData, CM700dInstSettingsData).
    /// </summary>
    public interface ILegacyInstSettingsData
    {
    }
}
