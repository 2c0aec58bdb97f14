// Stand-in for the Inferno plug-in ("HIFU.Inferno") that InfernoTranslationMod depends on: only
// the settings that the translation reads. Each default is the value at which the difficulty's
// description shows no line for that setting.
using BepInEx;
using BepInEx.Configuration;

namespace Inferno
{
    [BepInPlugin(PluginGUID, "Inferno", "1.0.0")]
    public class Main : BaseUnityPlugin
    {
        public const string PluginGUID = "HIFU.Inferno";

        public static ConfigEntry<float> Scaling;
        public static ConfigEntry<float> LevelAttackSpeed;
        public static ConfigEntry<float> LevelMoveSpeed;
        public static ConfigEntry<float> LevelRegen;
        public static ConfigEntry<float> ProjectileSpeed;
        public static ConfigEntry<float> LevelDiffBoost;
        public static ConfigEntry<float> AIScaling;
        public static ConfigEntry<float> MonsterLimit;
        public static ConfigEntry<float> AllyPermanentDamage;
        public static ConfigEntry<bool> EnableCDirector;
        public static ConfigEntry<bool> EnableSkills;
        public static ConfigEntry<bool> EnableStats;
        public static ConfigEntry<bool> EnableAI;
        public static ConfigEntry<bool> InfernalEclipse;

        public void Awake()
        {
            // Entries here hold only a default in memory, while BepInEx entries from Config.Bind
            // are read from a config file.
            Scaling = new ConfigEntry<float>(100f);
            LevelAttackSpeed = new ConfigEntry<float>(0f);
            LevelMoveSpeed = new ConfigEntry<float>(0f);
            LevelRegen = new ConfigEntry<float>(0f);
            ProjectileSpeed = new ConfigEntry<float>(1f);
            LevelDiffBoost = new ConfigEntry<float>(0f);
            AIScaling = new ConfigEntry<float>(0f);
            MonsterLimit = new ConfigEntry<float>(40f);
            AllyPermanentDamage = new ConfigEntry<float>(0f);
            EnableCDirector = new ConfigEntry<bool>(false);
            EnableSkills = new ConfigEntry<bool>(false);
            EnableStats = new ConfigEntry<bool>(false);
            EnableAI = new ConfigEntry<bool>(false);
            InfernalEclipse = new ConfigEntry<bool>(false);
        }
    }
}
