/*
 * Attaches extra data to each CharacterStatModifiers through a weak table. The data maps a (minion
 * player ID, minion ID) pair to an int card index and keeps the map from before the last reset.
 * GetAdditionalData creates the data the first time it is asked for. A Harmony prefix on
 * ResetStats moves the current map into the old one before the reset runs.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MitaRia.Cards.Extensions
{

    public class CharacterStatModifiersAdditionalData
    {
        public Dictionary<(int minionPlayerID, int minionID), int> minionIDstoCardIndxMap;
        public Dictionary<(int minionPlayerID, int minionID), int> oldMinionIDstoCardIndxMap;
        public CharacterStatModifiersAdditionalData()
        {
            this.minionIDstoCardIndxMap = new Dictionary<(int minionPlayerID, int minionID), int>();
            this.oldMinionIDstoCardIndxMap = new Dictionary<(int minionPlayerID, int minionID), int>();
        }
    }

    public static class CharacterStatModifiersExtension
    {
        /// <summary>
        /// The table does not keep its keys alive, so an entry goes away once its
        /// CharacterStatModifiers is collected.
        /// </summary>
        public static readonly ConditionalWeakTable<CharacterStatModifiers, CharacterStatModifiersAdditionalData> data =
            new ConditionalWeakTable<CharacterStatModifiers, CharacterStatModifiersAdditionalData>();

        public static CharacterStatModifiersAdditionalData GetAdditionalData(this CharacterStatModifiers characterstats)
        {
            return data.GetOrCreateValue(characterstats);
        }

        public static void AddData(this CharacterStatModifiers characterstats, CharacterStatModifiersAdditionalData value)
        {
            try
            {
                // Add throws if data already exists for this key; the catch swallows that, so the
                // existing data stays in place.
                data.Add(characterstats, value);
            }
            catch (System.Exception) { }
        }

        [HarmonyLib.HarmonyPatch(typeof(CharacterStatModifiers), "ResetStats")]
        class CharacterStatModifiersPatchResetStats
        {
            private static void Prefix(CharacterStatModifiers __instance)
            {
                // The current map is copied into a new dictionary rather than shared, so later
                // writes to the current map leave the old map unchanged; the copy has to happen
                // before the current map is replaced, or the old map would end up empty.
                CharacterStatModifiersExtension.GetAdditionalData(__instance).oldMinionIDstoCardIndxMap =
                    new Dictionary<(int minionPlayerID, int minionID), int>(
                    CharacterStatModifiersExtension.GetAdditionalData(__instance).minionIDstoCardIndxMap);
                CharacterStatModifiersExtension.GetAdditionalData(__instance).minionIDstoCardIndxMap =
                    new Dictionary<(int minionPlayerID, int minionID), int>();
            }
        }
    }
}
