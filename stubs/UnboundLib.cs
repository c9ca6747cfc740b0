// Stand-in for UnboundLib: game-mode hooks and custom cards, with the game's pick of a card.
using System.Collections;
using UnityEngine;

namespace UnboundLib.GameModes
{
    public interface IGameModeHandler { }

    public static class GameModeManager
    {
        static readonly List<(string key, Func<IGameModeHandler, IEnumerator> hook)> hooks = [];
        public static void AddHook(string key, Func<IGameModeHandler, IEnumerator> hook) => hooks.Add((key, hook));
        public static void RemoveHook(string key, Func<IGameModeHandler, IEnumerator> hook) => hooks.Remove((key, hook));

        public static void RunHooks(string key)
        {
            foreach (var (_, hook) in hooks.Where(h => h.key == key))
                for (var run = hook(null); run.MoveNext();) { }
        }
    }
}

namespace UnboundLib.Cards
{
    public abstract class CustomCard : MonoBehaviour
    {
        public static readonly List<CustomCard> cards = [];

        public static void BuildCard<T>() where T : CustomCard
        {
            var card = new GameObject(typeof(T).Name, typeof(Gun), typeof(T)).GetComponent<T>();
            // SetupCard gets null for cardInfo, cardStats and statModifiers in this stub, whereas
            // UnboundLib hands it the card's own components.
            card.SetupCard(null, card.GetComponent<Gun>(), null, null);
            cards.Add(card);
        }

        public void Pick(Player player)
        {
            var gun = player.GetComponent<Gun>();
            gun.objectsToSpawn = [.. gun.objectsToSpawn, .. GetComponent<Gun>().objectsToSpawn];
            OnAddCard(player, gun, null, player.data, null, null, null, player.GetComponent<CharacterStatModifiers>());
        }

        public abstract void OnAddCard(Player player, Gun gun, GunAmmo gunAmmo, CharacterData data, HealthHandler health, Gravity gravity, Block block, CharacterStatModifiers characterStats);
        public virtual void SetupCard(CardInfo cardInfo, Gun gun, ApplyCardStats cardStats, CharacterStatModifiers statModifiers) { }
    }
}
