/*
 * Picking this card attaches a DoubleVisionMono component to the player's GameObject; the card
 * itself changes no stats.
 */
using MitaRia.MonoBehaviours;
using UnboundLib.Cards;

namespace MitaRia.Cards
{
    public class DoubleVision : CustomCard
    {
        public override void OnAddCard(Player player, Gun gun, GunAmmo gunAmmo, CharacterData data, HealthHandler health, Gravity gravity, Block block, CharacterStatModifiers characterStats)
        {
            player.gameObject.AddComponent<DoubleVisionMono>();
        }
    }
}
