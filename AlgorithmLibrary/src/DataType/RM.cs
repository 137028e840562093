namespace SysaLix.AlgorithmLib.DataType
{
    /// <summary>
    /// Return codes of the Library operations (BGRProcess names them; the other Library files use
    /// the same values as literals).
    /// </summary>
    public static class RM
    {
        public const int Unknown = -1;
        public const int NoSourceImage = -2;
        public const int NotAbleToProcess = -3;
        public const int DataNotInRange = -4;
        public const int DataInvalid = -5;
    }
    /// <summary>
    /// The side the dark part lies on for Measure's line searches (the Direction parameter).
    /// Outside the Library namespace, so the catalogue does not list it as an algorithm class.
    /// </summary>
    public enum DirectionEnum
    {
        Black_ToUp = 0,
        Black_ToRight = 1,
        Black_ToDown = 2,
        Black_ToLeft = 3,
    }
}
