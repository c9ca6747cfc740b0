/*
 * Defines a card whose whole effect rides on its gun's objectsToSpawn, one entry whose
 * AddToProjectile object holds a FlappyMono, while OnAddCard is left empty.
 */
using MitaRia.MonoBehaviours;
using UnboundLib.Cards;
using UnityEngine;

namespace MitaRia.Cards
{
    public class FlappyBullets : CustomCard
    {
        public override void SetupCard(CardInfo cardInfo, Gun gun, ApplyCardStats cardStats, CharacterStatModifiers statModifiers)
        {
            // Each bullet of the card's players carries a copy.
            gun.objectsToSpawn = new ObjectsToSpawn[]
            {
                new ObjectsToSpawn { AddToProjectile = new GameObject("FlappyMono", typeof(FlappyMono)) }
            };
        }

        public override void OnAddCard(Player player, Gun gun, GunAmmo gunAmmo, CharacterData data, HealthHandler health, Gravity gravity, Block block, CharacterStatModifiers characterStats)
        {
        }
    }
}
