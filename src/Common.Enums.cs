namespace Common.Enums
{
    /// <summary>
    /// The stripe's track; its value is the digit written in the stripe command.
    /// </summary>
    public enum MagneticFieldTrack { Track1 = 1, Track2 = 2, Track3 = 3 }

    public enum MagneticType { HICO, LOCO }
}
