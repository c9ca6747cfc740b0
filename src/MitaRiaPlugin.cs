/*
 * Plugin entry point: Awake applies every Harmony patch in this assembly under the mod id, and
 * Start then registers the three cards with UnboundLib.
 */
using BepInEx;
using HarmonyLib;
using MitaRia.Cards;
using UnboundLib.Cards;

namespace MitaRia
{
    [BepInPlugin(ModId, "MitaRia", "1.0.0")]
    public class MitaRiaPlugin : BaseUnityPlugin
    {
        private const string ModId = "com.mitaria.cards";

        void Awake()
        {
            new Harmony(ModId).PatchAll();
        }

        void Start()
        {
            CustomCard.BuildCard<AdaptMag>();
            CustomCard.BuildCard<DoubleVision>();
            CustomCard.BuildCard<FlappyBullets>();
        }
    }
}
