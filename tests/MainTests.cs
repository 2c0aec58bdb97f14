/*
 * Tests the translation plug-in the way the host runs it: Inferno wakes, then the translation, and
 * every check looks a token up through RoR2.Language, whose lookup passes through the registered
 * hooks before falling back to the token itself. The Inferno settings, the registered texts and
 * the hooks are all static and shared by every test. Inferno's settings are reset before each
 * test, while the translation is woken only once. Settings are changed after load, so the
 * description checks pass only if the text is built from the current values at lookup time.
 */
using System.Linq;
using System.Reflection;
using BepInEx;
using Xunit;

// The Inferno settings, the registered texts and the hooks are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InfernoTranslationMod.Tests
{
    /// <summary>
    /// Joins the plug-ins as the host does: Inferno wakes first, then the translation, once.
    /// Each test starts from Inferno's default settings.
    /// </summary>
    public class MainTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Inferno's
        /// Awake replaces every entry with a new one holding its default, which undoes changes made
        /// by earlier tests.
        /// </summary>
        public MainTests()
        {
            new Inferno.Main().Awake();
            // The translation's Awake runs only while Main.modLogger is null. Its texts and hooks
            // are static, so one registration serves every later test.
            if (Main.modLogger == null)
            {
                new Main().Awake();
            }
        }

        /// <summary>
        /// A new Language is made for each lookup, but the hooks are static, so each lookup passes
        /// through them. A token with no registered text comes back unchanged, and several tests
        /// compare against the token for that reason.
        /// </summary>
        private static string Lookup(string language, string token)
        {
            return new RoR2.Language(language).GetLocalizedStringByToken(token);
        }

        [Fact]
        public void LoadsAfterInfernoWithItsLogger()
        {
            Assert.Contains(typeof(Main).GetCustomAttributes<BepInDependency>(), dependency => dependency.DependencyGUID == Inferno.Main.PluginGUID);
            // In the BepInEx stub, a logger's source name comes from the BepInPlugin attribute's
            // Name.
            Assert.Equal(Main.PluginName, Main.modLogger.SourceName);
        }

        [Fact]
        public void RegistersFixedRussianTexts()
        {
            string[] survivors = { "COMMANDO", "BANDIT2", "CAPTAIN", "ARTIFICER", "MERCENARY", "RAILGUNNER" };
            string[] skins = { "BCAPTAIN", "CARTI", "DBANDIT", "HMERC", "MMANDO", "PGUNNER" };
            // Six survivors with a name and a description each, plus six skins, gives 18 tokens.
            string[] tokens = survivors.SelectMany(survivor => new[] { $"ACHIEVEMENT_{survivor}CLEARGAMEINFERNO_NAME", $"ACHIEVEMENT_{survivor}CLEARGAMEINFERNO_DESCRIPTION" })
                .Concat(skins.Select(skin => $"DOTFLARE_SKIN_{skin}_NAME")).ToArray();
            Assert.Equal("Геенна", Lookup("RU", "INFERNO_NAME"));
            Assert.Equal("Коммандо: <style=cDeath>выживание</style>", Lookup("RU", "ACHIEVEMENT_COMMANDOCLEARGAMEINFERNO_NAME"));
            Assert.Equal("<style=cDeath>Погребённая</style>", Lookup("RU", "DOTFLARE_SKIN_PGUNNER_NAME"));
            // A token with no text would come back unchanged in Latin letters, so a Cyrillic
            // letter shows the text was found.
            Assert.All(tokens, token => Assert.Matches("[А-Яа-яЁё]", Lookup("RU", token)));
        }

        [Theory]
        [InlineData("RU")]
        [InlineData("ru")]
        public void DescriptionFollowsSettingsChangedAfterLoad(string language)
        {
            Inferno.Main.Scaling.Value = 200f;
            string description = Lookup(language, "INFERNO_DESCRIPTION");
            Assert.StartsWith("Только для опытных игроков.", description);
            // 200 is 100 above the default Scaling of 100, which gives "+100%".
            Assert.Contains(">Сложность: <style=cDeath>+100% + Бесконечно</style>\n", description);
        }

        [Fact]
        public void EclipseTextsOnlyWhileInfernalEclipseIsOn()
        {
            string[] tokens = new[] { "TITLE_ECLIPSE", "ECLIPSE_GAMEMODE_NAME", "TITLE_EXTRAGAMEMODE_DESC", "ECLIPSE_GAMEMODE_DESCRIPTION", "ECLIPSE_GAMEMODE_START" }
                .Concat(Enumerable.Range(1, 16).Select(level => $"ECLIPSE_{level}_NAME")).ToArray();
            // InfernalEclipse was reset to false, so none of the 21 tokens is translated yet.
            Assert.All(tokens, token => Assert.Equal(token, Lookup("RU", token)));

            Inferno.Main.InfernalEclipse.Value = true;
            Assert.All(tokens, token => Assert.Contains("Геенническ", Lookup("RU", token)));
            Assert.Equal("<style=cDeath>Геенническое Затмение (16)</style>", Lookup("ru", "ECLIPSE_16_NAME"));
        }

        [Fact]
        public void OtherLanguagesAndTokensGetTheOriginalLookup()
        {
            Inferno.Main.InfernalEclipse.Value = true;
            Assert.Equal("INFERNO_NAME", Lookup("en", "INFERNO_NAME"));
            Assert.Equal("INFERNO_DESCRIPTION", Lookup("en", "INFERNO_DESCRIPTION"));
            Assert.Equal("TITLE_ECLIPSE", Lookup("en", "TITLE_ECLIPSE"));
            // Only levels 1 to 16 are covered, so level 17 falls back even in Russian.
            Assert.Equal("ECLIPSE_17_NAME", Lookup("RU", "ECLIPSE_17_NAME"));
        }

        /// <summary>
        /// A null line means the description has no line starting with label.
        /// </summary>
        private static void AssertDescriptionLine(string label, string line)
        {
            string description = Lookup("RU", "INFERNO_DESCRIPTION");
            if (line == null)
            {
                // With a null line, the test only checks that the label is absent.
                Assert.DoesNotContain(label, description);
            }
            else
            {
                Assert.Contains(line, description);
            }
        }

        /// <summary>
        /// The shown percentage is Scaling minus 100: 50 gives "-50%" and 150 gives "+50%". The
        /// default of 100 gives no line, and 0 shows "0%" without "Бесконечно".
        /// </summary>
        [Theory]
        [InlineData(0f, ">Сложность: <style=cDeath>0%</style>\n")]
        [InlineData(100f, null)]
        [InlineData(50f, ">Сложность: <style=cIsHealing>-50% + Бесконечно</style>\n")]
        [InlineData(150f, ">Сложность: <style=cDeath>+50% + Бесконечно</style>\n")]
        public void DescriptionShowsScaling(float scaling, string line)
        {
            Inferno.Main.Scaling.Value = scaling;
            AssertDescriptionLine(">Сложность", line);
        }

        /// <summary>
        /// The percentage is taken against the default of 40, so 20 gives -50% and 60 gives +50%.
        /// </summary>
        [Theory]
        [InlineData(20f, ">Предел количества врагов: <style=cIsHealing>-50%</style>")]
        [InlineData(40f, null)]
        [InlineData(60f, ">Предел количества врагов: <style=cDeath>+50%</style>\n")]
        public void DescriptionShowsMonsterLimit(float monsterLimit, string line)
        {
            Inferno.Main.MonsterLimit.Value = monsterLimit;
            AssertDescriptionLine(">Предел количества врагов", line);
        }

        [Fact]
        public void AllyLineStartsItsOwnLineAfterAnEnemyLimitUnder40()
        {
            Inferno.Main.MonsterLimit.Value = 20f;
            Inferno.Main.AllyPermanentDamage.Value = 1f;
            Assert.Contains("<style=cIsHealing>-50%</style>\n>Союзники получают", Lookup("RU", "INFERNO_DESCRIPTION"));
        }

        /// <summary>
        /// With EnableAI off there is no line, even when AIScaling is 1. With EnableAI on,
        /// AIScaling 1 adds "Развивающийся" and AIScaling 0 does not.
        /// </summary>
        [Theory]
        [InlineData(false, 1f, null)]
        [InlineData(true, 0f, ">Вражеский ИИ: <style=cDeath>Обновлённый</style>\n")]
        [InlineData(true, 1f, ">Вражеский ИИ: <style=cDeath>Обновлённый + Развивающийся</style>\n")]
        public void DescriptionShowsAI(bool enableAI, float aiScaling, string line)
        {
            Inferno.Main.EnableAI.Value = enableAI;
            Inferno.Main.AIScaling.Value = aiScaling;
            AssertDescriptionLine(">Вражеский ИИ", line);
        }
    }
}
