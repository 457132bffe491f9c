namespace PowerDistributionGUI
{
    /// <summary>
    /// The texts PdsConfig writes for the mode and the unit id; readConfigFile parses them back.
    /// </summary>
    internal static class TextConversion
    {
        private static readonly string[] modes_ = { "Auto", "Manual", "Valet" };
        private static readonly string[] ids_ = { "Master", "Slave 1", "Slave 2", "Slave 3" };

        public static string pdsModeToString(int mode)
        {
            return mode >= 0 && mode < modes_.Length ? modes_[mode] : "Unknown";
        }

        public static string pdsIdToString(int id)
        {
            return id >= 0 && id < ids_.Length ? ids_[id] : "Unknown";
        }
    }
}
