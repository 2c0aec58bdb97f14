// Stand-in for the R2API language library: keeps texts by language and token and serves them by
// hooking the game's text lookup.
using System.Collections.Generic;

namespace R2API
{
    public static class LanguageAPI
    {
        /// <summary>
        /// Language name, then token, to text.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// A later Add of the same token and language replaces the text. The first Add hooks the
        /// lookup, so hooks added after it are asked first.
        /// </summary>
        public static void Add(string key, string value, string language)
        {
            if (texts.Count == 0)
            {
                On.RoR2.Language.GetLocalizedStringByToken += Language_GetLocalizedStringByToken;
            }
            if (!texts.TryGetValue(language, out Dictionary<string, string> tokens))
            {
                tokens = new Dictionary<string, string>();
                texts[language] = tokens;
            }
            tokens[key] = value;
        }

        private static string Language_GetLocalizedStringByToken(On.RoR2.Language.orig_GetLocalizedStringByToken orig, RoR2.Language self, string token)
        {
            if (texts.TryGetValue(self.name, out Dictionary<string, string> tokens) && tokens.TryGetValue(token, out string text))
            {
                return text;
            }
            return orig(self, token);
        }
    }
}
