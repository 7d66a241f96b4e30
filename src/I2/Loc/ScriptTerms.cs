/*
 * Holds string constants whose values each equal their own identifiers, so callers can pass keys
 * such as tapToPlay or purchaseFailed by a name the compiler checks instead of by a literal that
 * could be mistyped.
 */
using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Because every member is const, each value is copied into the calling code at compile time,
    /// so changing one requires rebuilding every assembly that uses it.
    /// </summary>
    public static class ScriptTerms
    {
        public const string credits = "credits";
		public const string creditsText = "creditsText";
		public const string language = "language";
		public const string leftgame = "leftgame";
		public const string likeTheGame = "likeTheGame";
		public const string loading = "loading";
		public const string moregames = "moregames";
		public const string music = "music";
		public const string no = "no";
		public const string noCoins = "noCoins";
		public const string noHeroesAvailable = "noHeroesAvailable";

		public const string notfication1 = "notfication1";
		public const string notfication1Title = "notfication1Title";
		public const string notifications = "notifications";
        

		public const string ok = "ok";
        public const string processing = "processing";
        public const string purchaseFailed = "purchaseFailed";

		public const string restore = "restore";
		public const string restoreMessage = "restoreMessage";

        public const string settings = "settings";
		public const string sound = "sound";
		public const string tapToCollect = "tapToCollect";
		public const string tapToPlay = "tapToPlay";

		public const string yes = "yes";
	}
}
