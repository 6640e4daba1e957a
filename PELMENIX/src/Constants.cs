using System;

namespace PELMENIX
{
    /// <summary>
    /// Command names and suffixes of the follow-me event values.
    /// </summary>
    public static class Constants
    {
        public const string F1RE = "F1RE";
        public const string F1RS = "F1RS";
        public const string RE = "RE";
        public const string RS = "RS";
    }
}
