/*
 * Adds Russian text for the Inferno difficulty mod's tokens in two ways: it registers strings with
 * R2API's LanguageAPI when the plugin wakes, and it hooks RoR2's
 * Language.GetLocalizedStringByToken. Awake runs once, stores the logger, adds the difficulty,
 * achievement and skin tokens under "RU", and attaches the hook last. On each lookup in a Russian
 * language, the hook rebuilds the difficulty description from Inferno.Main's current config
 * values. When InfernalEclipse is set, it also replaces the eclipse mode titles, descriptions and
 * level names. Any other token or language goes to the original method.
 */
using BepInEx;
using R2API;
using RoR2;
using UnityEngine;
using Inferno;

namespace InfernoTranslationMod
{
    /// <summary>
    /// Both dependencies use the hard flag, so BepInEx loads the Inferno plugin and the R2API
    /// language module before this one and skips this plugin if either is absent.
    /// </summary>
    [BepInDependency("HIFU.Inferno")]
    [BepInDependency("com.bepis.r2api.language", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class Main : BaseUnityPlugin
    {
        public const string PluginGUID = "Vallebex17.InfernoRU";

        /// <summary>
        /// Static and set in Awake, so it stays null until the plugin has woken.
        /// </summary>
        public static BepInEx.Logging.ManualLogSource modLogger;

        public const string PluginAuthor = "Vallebex17";
        /// <summary>
        /// PluginName and PluginVersion go into the BepInPlugin attribute together with the GUID.
        /// </summary>
        public const string PluginName = "InfernoRU";
        public const string PluginVersion = "1.0.8";
        
        public void Awake()
        {
            modLogger = Logger;

            // Регистрируем токены в системе
            LanguageAPI.Add("INFERNO_NAME", "Геенна", "RU");
            // This text is built once, so its numbers come from Inferno.Main's config as it stands
            // when Awake runs. Each optional line appears only when its setting differs from a
            // neutral value. Everything after the intro sits inside one cStack style, which the
            // final "</style>" closes. For Scaling, 150 gives "+50% + Бесконечно" in cDeath. A
            // value of 80 gives "-20% + Бесконечно" in cIsHealing, because 80 - 100 already
            // carries the minus sign. A value of 100 adds no line, and 0 or less shows "0%".
            LanguageAPI.Add("INFERNO_DESCRIPTION", "Только для опытных игроков. Каждый шаг требует сосредоточенности и сноровки. Вы будете уничтожены." +
                "<style=cStack>\n\n" +
                ">Регенерация здоровья игрока: <style=cDeath>-40%</style> \n" +
                (Inferno.Main.Scaling.Value <= 0 ? ">Сложность: <style=cDeath>0%</style>\n" : Inferno.Main.Scaling.Value == 100 ? "" : Inferno.Main.Scaling.Value < 100 ?
                $">Сложность: <style=cIsHealing>{Inferno.Main.Scaling.Value - 100}% + Бесконечно</style>\n" :
                $">Сложность: <style=cDeath>+{Inferno.Main.Scaling.Value - 100}% + Бесконечно</style>\n") +
                ((Inferno.Main.LevelAttackSpeed.Value > 0f || Inferno.Main.LevelMoveSpeed.Value > 0f || Inferno.Main.LevelRegen.Value > 0f) ? ">Характеристики врагов: <style=cDeath>Постоянно растут</style>\n" : "") +
                (Inferno.Main.ProjectileSpeed.Value > 1 ? ">Скорость вражеских снарядов: <style=cDeath>+" + ((Inferno.Main.ProjectileSpeed.Value - 1) * 100) + "%</style>\n" : "") +
                (Inferno.Main.EnableCDirector.Value ? ">Постановщик сражений: <style=cDeath>Хитрый и находчивый</style>\n" : "") +
                (Inferno.Main.LevelDiffBoost.Value > 0f ? ">Начальная сложность: <style=cDeath>Увеличенная</style>\n" : "") +
                ((Inferno.Main.EnableSkills.Value || Inferno.Main.EnableStats.Value) ? ">Способности врагов: <style=cDeath>Улучшенные</style>\n" : "") +
                (Inferno.Main.EnableAI.Value ? ">Вражеский ИИ: <style=cDeath>Обновлённый" + (Inferno.Main.AIScaling.Value > 0f ? " + Развивающийся</style>\n" : "</style>\n") : "") +
                (Inferno.Main.MonsterLimit.Value == 40f ? "" : (Inferno.Main.MonsterLimit.Value < 40f ?
                $">Предел количества врагов: <style=cIsHealing>{((Inferno.Main.MonsterLimit.Value - 40f) / 40f) * 100}%</style>\n" : $">Предел количества врагов: <style=cDeath>+{((Inferno.Main.MonsterLimit.Value - 40f) / 40f) * 100}%</style>\n")) +
                (Inferno.Main.AllyPermanentDamage.Value > 0f ? ">Союзники получают <style=cDeath>неизгладимый урон</style>\n" : "") + "</style>", "RU");
            // Achievement tokens come in NAME and DESCRIPTION pairs, one pair per survivor, and
            // both keys of a pair share the same survivor id.
            LanguageAPI.Add("ACHIEVEMENT_COMMANDOCLEARGAMEINFERNO_NAME", "Коммандо: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_COMMANDOCLEARGAMEINFERNO_DESCRIPTION", "Играя за Коммандо, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            LanguageAPI.Add("ACHIEVEMENT_BANDIT2CLEARGAMEINFERNO_NAME", "Бандит: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_BANDIT2CLEARGAMEINFERNO_DESCRIPTION", "Играя за Бандита, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            LanguageAPI.Add("ACHIEVEMENT_CAPTAINCLEARGAMEINFERNO_NAME", "Капитан: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_CAPTAINCLEARGAMEINFERNO_DESCRIPTION", "Играя за Капитана, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            LanguageAPI.Add("ACHIEVEMENT_ARTIFICERCLEARGAMEINFERNO_NAME", "Изобретатель: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_ARTIFICERCLEARGAMEINFERNO_DESCRIPTION", "Играя за Изобретателя, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            LanguageAPI.Add("ACHIEVEMENT_MERCENARYCLEARGAMEINFERNO_NAME", "Наёмник: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_MERCENARYCLEARGAMEINFERNO_DESCRIPTION", "Играя за Наёмника, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            LanguageAPI.Add("ACHIEVEMENT_RAILGUNNERCLEARGAMEINFERNO_NAME", "Рельсотронщица: <style=cDeath>выживание</style>", "RU");
            LanguageAPI.Add("ACHIEVEMENT_RAILGUNNERCLEARGAMEINFERNO_DESCRIPTION", "Играя за Рельсотронщицу, пройдите игру или уничтожьтесь на уровне сложности <style=cDeath>«Геенна»</style>.", "RU");
            // The hook below does not match any DOTFLARE_SKIN token, so lookups for these names
            // always reach the original method.
            LanguageAPI.Add("DOTFLARE_SKIN_BCAPTAIN_NAME", "<style=cDeath>Еинеледжов</style>", "RU");
            LanguageAPI.Add("DOTFLARE_SKIN_CARTI_NAME", "<style=cDeath>Кристаллический</style>", "RU");
            LanguageAPI.Add("DOTFLARE_SKIN_DBANDIT_NAME", "<style=cDeath>Дэдшот</style>", "RU");
            LanguageAPI.Add("DOTFLARE_SKIN_HMERC_NAME", "<style=cDeath>Безголовый</style>", "RU");
            LanguageAPI.Add("DOTFLARE_SKIN_MMANDO_NAME", "<style=cDeath>Заросший</style>", "RU");
            LanguageAPI.Add("DOTFLARE_SKIN_PGUNNER_NAME", "<style=cDeath>Погребённая</style>", "RU");
            // The hook is attached after all Add calls and is never detached. From then on it runs
            // for every token lookup in every language and returns its own text only for the cases
            // it matches.
            On.RoR2.Language.GetLocalizedStringByToken += Language_GetLocalizedStringByToken;
        }

        /// <summary>
        /// orig is the original lookup. Anything this handler does not answer itself must go
        /// through orig, or that token would get no text at all.
        /// </summary>
        private static string Language_GetLocalizedStringByToken(On.RoR2.Language.orig_GetLocalizedStringByToken orig, Language self, string token)
        {
            // Only these two exact spellings of the language name count as Russian. A name such as
            // "Ru" skips every override and goes straight to orig.
            if (self.name == "RU" || self.name == "ru")
                {
                    // Unlike the string registered in Awake, this one is rebuilt on every request,
                    // so it shows the config values at the moment of lookup. For ProjectileSpeed,
                    // 1.5 adds "+50%" from (1.5 - 1) * 100, while 1 or lower adds no line.
                    if (token == "INFERNO_DESCRIPTION")
                    {
                        // MonsterLimit is shown relative to 40. A value of 60 gives (60 - 40) / 40
                        // * 100 = "+50%" in cDeath, and 30 gives "-25%" in cIsHealing. Exactly 40
                        // adds nothing. The AI line appends " + Развивающийся" only when AIScaling
                        // is above 0, and both of its branches close the inner cDeath style.
                        return "Только для опытных игроков. Каждый шаг требует сосредоточенности и сноровки. Вы будете уничтожены." +
                        "<style=cStack>\n\n" +
                        ">Регенерация здоровья игрока: <style=cDeath>-40%</style> \n" +
                        (Inferno.Main.Scaling.Value <= 0 ? ">Сложность: <style=cDeath>0%</style>\n" : Inferno.Main.Scaling.Value == 100 ? "" : Inferno.Main.Scaling.Value < 100 ?
                        $">Сложность: <style=cIsHealing>{Inferno.Main.Scaling.Value - 100}% + Бесконечно</style>\n" :
                        $">Сложность: <style=cDeath>+{Inferno.Main.Scaling.Value - 100}% + Бесконечно</style>\n") +
                        ((Inferno.Main.LevelAttackSpeed.Value > 0f || Inferno.Main.LevelMoveSpeed.Value > 0f || Inferno.Main.LevelRegen.Value > 0f) ? ">Характеристики врагов: <style=cDeath>Постоянно растут</style>\n" : "") +
                        (Inferno.Main.ProjectileSpeed.Value > 1 ? ">Скорость вражеских снарядов: <style=cDeath>+" + ((Inferno.Main.ProjectileSpeed.Value - 1) * 100) + "%</style>\n" : "") +
                        (Inferno.Main.EnableCDirector.Value ? ">Постановщик сражений: <style=cDeath>Хитрый и находчивый</style>\n" : "") +
                        (Inferno.Main.LevelDiffBoost.Value > 0f ? ">Начальная сложность: <style=cDeath>Увеличенная</style>\n" : "") +
                        ((Inferno.Main.EnableSkills.Value || Inferno.Main.EnableStats.Value) ? ">Способности врагов: <style=cDeath>Улучшенные</style>\n" : "") +
                        (Inferno.Main.EnableAI.Value ? ">Вражеский ИИ: <style=cDeath>Обновлённый" + (Inferno.Main.AIScaling.Value > 0f ? " + Развивающийся</style>\n" : "</style>\n") : "") +
                        (Inferno.Main.MonsterLimit.Value == 40f ? "" : (Inferno.Main.MonsterLimit.Value < 40f ?
                        $">Предел количества врагов: <style=cIsHealing>{((Inferno.Main.MonsterLimit.Value - 40f) / 40f) * 100}%</style>\n" : $">Предел количества врагов: <style=cDeath>+{((Inferno.Main.MonsterLimit.Value - 40f) / 40f) * 100}%</style>\n")) +
                        (Inferno.Main.AllyPermanentDamage.Value > 0f ? ">Союзники получают <style=cDeath>неизгладимый урон</style>\n" : "") + "</style>";
                    }
                    // The eclipse overrides apply only while this setting is on. Otherwise these
                    // tokens go to orig and keep whatever text it returns.
                    if (Inferno.Main.InfernalEclipse.Value)
                    {
                        // A token that matches no case leaves the switch without returning and
                        // falls through to orig below.
                        switch (token)
                        {
                            // Two different tokens map to the same title string.
                            case "TITLE_ECLIPSE":
                                return "<style=cDeath>Геенническое Затмение</style>";
                            case "ECLIPSE_GAMEMODE_NAME":
                                return "<style=cDeath>Геенническое Затмение</style>";
                            case "TITLE_EXTRAGAMEMODE_DESC":
                                return "Сыграйте в другие режимы игры Risk of Rain 2, например «Призматические испытания» и <style=cDeath>«Геенническое Затмение»</style>.";
                            case "ECLIPSE_GAMEMODE_DESCRIPTION":
                                return "<style=cIsUtility>«Геенническое Затмение»</style>\u00A0— это режим игры, добавляющий складывающиеся модификаторы испытаний к вашей попытке. Каждый раз, когда вы <style=cIsUtility>проходите игру</style>, ваш уровень Гееннического Затмения при игре за данного выжившего <style=cIsUtility>повышается навсегда</style>. Уровень может повышаться до <style=cIsUtility>8</style> раз.";
                            case "ECLIPSE_GAMEMODE_START":
                                return "Start <style=cDeath>Геенническое Затмение</style>";
                            // Level names run 1 to 16 here, while the mode description above
                            // speaks of up to 8 raises; the extra cases only matter if such tokens
                            // are requested.
                            case "ECLIPSE_1_NAME":
                                return "<style=cDeath>Геенническое Затмение (1)</style>";
                            case "ECLIPSE_2_NAME":
                                return "<style=cDeath>Геенническое Затмение (2)</style>";
                            case "ECLIPSE_3_NAME":
                                return "<style=cDeath>Геенническое Затмение (3)</style>";
                            case "ECLIPSE_4_NAME":
                                return "<style=cDeath>Геенническое Затмение (4)</style>";
                            case "ECLIPSE_5_NAME":
                                return "<style=cDeath>Геенническое Затмение (5)</style>";
                            case "ECLIPSE_6_NAME":
                                return "<style=cDeath>Геенническое Затмение (6)</style>";
                            case "ECLIPSE_7_NAME":
                                return "<style=cDeath>Геенническое Затмение (7)</style>";
                            case "ECLIPSE_8_NAME":
                                return "<style=cDeath>Геенническое Затмение (8)</style>";
                            case "ECLIPSE_9_NAME":
                                return "<style=cDeath>Геенническое Затмение (9)</style>";
                            case "ECLIPSE_10_NAME":
                                return "<style=cDeath>Геенническое Затмение (10)</style>";
                            case "ECLIPSE_11_NAME":
                                return "<style=cDeath>Геенническое Затмение (11)</style>";
                            case "ECLIPSE_12_NAME":
                                return "<style=cDeath>Геенническое Затмение (12)</style>";
                            case "ECLIPSE_13_NAME":
                                return "<style=cDeath>Геенническое Затмение (13)</style>";
                            case "ECLIPSE_14_NAME":
                                return "<style=cDeath>Геенническое Затмение (14)</style>";
                            case "ECLIPSE_15_NAME":
                                return "<style=cDeath>Геенническое Затмение (15)</style>";
                            case "ECLIPSE_16_NAME":
                                return "<style=cDeath>Геенническое Затмение (16)</style>";
                        }
                    }
                }
                // Reached for any language not named "RU" or "ru", for tokens not matched above,
                // and for all eclipse tokens while InfernalEclipse is off.
                return orig(self, token);
        }
    }
}
