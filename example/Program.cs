using System;
using System.Globalization;
using System.Reflection;

namespace InfernoTranslationMod.Example
{
    /// <summary>
    /// Does the host's part: wakes Inferno, then the translation that depends on it, and looks
    /// texts up in the language named by the first argument.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: LANGUAGE [Setting=value | TOKEN]...");
                return 1;
            }
            new Inferno.Main().Awake();
            new InfernoTranslationMod.Main().Awake();
            RoR2.Language language = new RoR2.Language(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                // Name=value changes an Inferno setting, as a player would between two lookups;
                // anything else is a token to look up.
                string[] setting = args[i].Split('=', 2);
                if (setting.Length == 2)
                {
                    FieldInfo field = typeof(Inferno.Main).GetField(setting[0]);
                    if (field == null)
                    {
                        Console.Error.WriteLine($"Inferno has no setting {setting[0]}");
                        return 1;
                    }
                    object entry = field.GetValue(null);
                    PropertyInfo value = entry.GetType().GetProperty("Value");
                    value.SetValue(entry, Convert.ChangeType(setting[1], value.PropertyType, CultureInfo.InvariantCulture));
                }
                else
                {
                    Console.WriteLine($"{args[i]}: {language.GetLocalizedStringByToken(args[i])}");
                }
            }
            return 0;
        }
    }
}
