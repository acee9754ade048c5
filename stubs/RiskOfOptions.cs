// Stand-in for the Risk of Options mod.
using BepInEx.Configuration;
using RiskOfOptions.OptionConfigs;

namespace RiskOfOptions
{
    public static class ModSettingsManager
    {
        public static string description;
        public static UnityEngine.Sprite icon;
        public static List<object> options = [];

        public static void SetModDescription(string text) => description = text;

        public static void SetModIcon(UnityEngine.Sprite sprite) => icon = sprite;

        /// <summary>
        /// Only records the option, whereas Risk of Options builds a settings entry from it.
        /// </summary>
        public static void AddOption(object option) => options.Add(option);
    }
}

namespace RiskOfOptions.OptionConfigs
{
    public class IntSliderConfig
    {
        public int min, max;
    }
}

namespace RiskOfOptions.Options
{
    public class IntSliderOption(ConfigEntry<int> entry, IntSliderConfig config)
    {
        public IntSliderConfig config = config;
    }

    public class CheckBoxOption(ConfigEntry<bool> entry);
}
