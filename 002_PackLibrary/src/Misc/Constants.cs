namespace PackLibrary.Misc
{
    /// <summary>
    /// Model name parts that are options, not the model: CoreUtility.identifyDeviceModel drops them.
    /// </summary>
    public class Constants
    {
        public static readonly string[] CONNECTOR_TYPE = { "M12", "RJ45", "SC", "ST", "SFP" };
        public static readonly string[] COUNTRY_AREA = { "US", "EU", "JP", "CN", "AU", "UN" };
        public static readonly string[] TEMPERATURE_CODE = { "T", "WT" };
    }
}
