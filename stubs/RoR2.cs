// Stand-in for the game (a host) and its generated hooks (On.RoR2): a language whose own lookup
// gives back the token, run through every hook added to it.
namespace RoR2
{
    public class Language
    {
        public string name;

        public Language(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The hook added last is called first; each gets as orig the rest of the chain, down to
        /// the game's own lookup.
        /// </summary>
        public string GetLocalizedStringByToken(string token)
        {
            On.RoR2.Language.orig_GetLocalizedStringByToken orig = (self, ownToken) => ownToken;
            foreach (On.RoR2.Language.hook_GetLocalizedStringByToken hook in On.RoR2.Language.hooks)
            {
                On.RoR2.Language.orig_GetLocalizedStringByToken inner = orig;
                orig = (self, hookedToken) => hook(inner, self, hookedToken);
            }
            return orig(this, token);
        }
    }
}

namespace On.RoR2
{
    public static class Language
    {
        public delegate string orig_GetLocalizedStringByToken(global::RoR2.Language self, string token);

        public delegate string hook_GetLocalizedStringByToken(orig_GetLocalizedStringByToken orig, global::RoR2.Language self, string token);

        /// <summary>
        /// In the order added.
        /// </summary>
        internal static readonly System.Collections.Generic.List<hook_GetLocalizedStringByToken> hooks = new System.Collections.Generic.List<hook_GetLocalizedStringByToken>();

        public static event hook_GetLocalizedStringByToken GetLocalizedStringByToken
        {
            add { hooks.Add(value); }
            remove { hooks.Remove(value); }
        }
    }
}
