/*
 * Adds one to the gun's ammo each time a reload begins, through a component that the card attaches
 * to the player's object. The component polls the gun every frame and uses a ready flag and two
 * counters so that each reload gives exactly one increase.
 */
using UnityEngine;
using UnboundLib.Cards;

namespace MitaRia
{
    class AdaptMagMono : MonoBehaviour
    {
        private int increaseCount;
        private int reloadCount;
        private Player player;
        private bool ready;
        private Gun gun;

        void Awake()
        {
            this.player = this.gameObject.GetComponent<Player>();
            this.gun = this.gameObject.GetComponent<Gun>();
        }

        void Start()
        {
            this.increaseCount = 0;
            this.reloadCount = 0;
            this.ready = false;
        }

        void Update()
        {
            // Ready latches on the first reloading frame, and reloadCount only moves one step
            // ahead of increaseCount, so the ammo step below runs once per reload.
            if (this.ready == false && this.gun.isReloading)
            {
                this.ready = true;
                if (this.reloadCount == this.increaseCount)
                {
                    this.reloadCount++;
                }
            }
            if (this.ready == true && this.increaseCount < this.reloadCount)
            {
                this.gun.ammo += 1;
                this.increaseCount++;
            }
            // Clearing ready once reloading stops lets the next reload count.
            if (this.gun.isReloading == false)
            {
                this.ready = false;
            }
        }
    }

    public class AdaptMag : CustomCard
    {
        public override void OnAddCard(Player player, Gun gun, GunAmmo gunAmmo, CharacterData data, HealthHandler health, Gravity gravity, Block block, CharacterStatModifiers characterStats)
        {
            player.gameObject.AddComponent<AdaptMagMono>();
        }
    }
}
