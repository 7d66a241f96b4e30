/*
 * Exposes a fixed set of translation terms as static string properties, so calling code can read,
 * for example, ScriptLocalization.ok instead of passing a term key by hand. Each getter forwards
 * its own key string to LocalizationManager.GetTranslation and returns that call's result. The
 * class holds no state and caches nothing, so every property read performs a new lookup. No setup
 * or call order is required by this class itself.
 */
namespace I2.Loc
{
    #pragma warning disable 0414

    /// <summary>
    /// Every getter follows one pattern: it passes a term key plus six trailing arguments that are
    /// the same literals in all of them.
    /// </summary>
    public static class ScriptLocalization
    {
        public static string credits
        {
            get
            {
                // The string literal, not the property name, decides which term is fetched.
                // Renaming the property leaves the lookup unchanged, while editing the literal
                // makes the getter fetch a different term.
                return LocalizationManager.GetTranslation("credits", true, 0, true, false, null, null);
            }
        }

        public static string creditsText
        {
            get
            {
                return LocalizationManager.GetTranslation("creditsText", true, 0, true, false, null, null);
            }
        }

        public static string language
        {
            get
            {
                // Because the value is fetched on every read, callers that store the returned
                // string keep whatever text the lookup gave at that moment.
                return LocalizationManager.GetTranslation("language", true, 0, true, false, null, null);
            }
        }

        public static string leftgame
        {
            get
            {
                return LocalizationManager.GetTranslation("leftgame", true, 0, true, false, null, null);
            }
        }

        public static string likeTheGame
        {
            get
            {
                return LocalizationManager.GetTranslation("likeTheGame", true, 0, true, false, null, null);
            }
        }

        public static string loading
        {
            get
            {
                // Only the key differs from the other getters. If the trailing arguments change
                // here, the same change belongs in every getter to keep the results consistent.
                return LocalizationManager.GetTranslation("loading", true, 0, true, false, null, null);
            }
        }

        public static string moregames
        {
            get
            {
                return LocalizationManager.GetTranslation("moregames", true, 0, true, false, null, null);
            }
        }

        public static string music
        {
            get
            {
                return LocalizationManager.GetTranslation("music", true, 0, true, false, null, null);
            }
        }

        public static string no
        {
            get
            {
                return LocalizationManager.GetTranslation("no", true, 0, true, false, null, null);
            }
        }

        public static string noCoins
        {
            get
            {
                // The key keeps the same spelling and casing as the property, which is the form
                // stored in the term data.
                return LocalizationManager.GetTranslation("noCoins", true, 0, true, false, null, null);
            }
        }

        public static string noHeroesAvailable
        {
            get
            {
                return LocalizationManager.GetTranslation("noHeroesAvailable", true, 0, true, false, null, null);
            }
        }

        public static string notfication1
        {
            get
            {
                // The literal must match the term name in the localization data exactly as
                // written. Changing its spelling would look up a different term.
                return LocalizationManager.GetTranslation("notfication1", true, 0, true, false, null, null);
            }
        }

        public static string notfication1Title
        {
            get
            {
                // This getter uses the same key with a Title suffix, so the two values are stored
                // and fetched as separate terms.
                return LocalizationManager.GetTranslation("notfication1Title", true, 0, true, false, null, null);
            }
        }

        public static string notifications
        {
            get
            {
                return LocalizationManager.GetTranslation("notifications", true, 0, true, false, null, null);
            }
        }

        public static string ok
        {
            get
            {
                return LocalizationManager.GetTranslation("ok", true, 0, true, false, null, null);
            }
        }

        public static string processing
        {
            get
            {
                return LocalizationManager.GetTranslation("processing", true, 0, true, false, null, null);
            }
        }

        public static string purchaseFailed
        {
            get
            {
                // This getter returns text and does no purchase handling of its own.
                return LocalizationManager.GetTranslation("purchaseFailed", true, 0, true, false, null, null);
            }
        }

        public static string restore
        {
            get
            {
                return LocalizationManager.GetTranslation("restore", true, 0, true, false, null, null);
            }
        }

        public static string restoreMessage
        {
            get
            {
                return LocalizationManager.GetTranslation("restoreMessage", true, 0, true, false, null, null);
            }
        }

        public static string settings
        {
            get
            {
                // Values are read-only here; there is no setter, so texts change only through the
                // data that GetTranslation reads.
                return LocalizationManager.GetTranslation("settings", true, 0, true, false, null, null);
            }
        }

        public static string sound
        {
            get
            {
                return LocalizationManager.GetTranslation("sound", true, 0, true, false, null, null);
            }
        }

        public static string tapToCollect
        {
            get
            {
                return LocalizationManager.GetTranslation("tapToCollect", true, 0, true, false, null, null);
            }
        }

        public static string tapToPlay
        {
            get
            {
                return LocalizationManager.GetTranslation("tapToPlay", true, 0, true, false, null, null);
            }
        }

        public static string yes
        {
            get
            {
                // To add a term, copy this getter, give the property a name, and pass that term's
                // key with the same arguments.
                return LocalizationManager.GetTranslation("yes", true, 0, true, false, null, null);
            }
        }
    }

    #pragma warning restore 0414
}
