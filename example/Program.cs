/*
 * Drives the mod without the game for 28 frames: one player gets the cards on frame 1, reloads
 * over frames 2–3 and 6–7, and on frame 8 the program prints ammo, runs the PickEnd hooks and
 * fires once. Afterwards it lists the player's bullets and shows the minion map around ResetStats.
 */
#:project ../src/MitaRia.csproj
#:property PublishAot=false
using MitaRia;
using MitaRia.Cards.Extensions;
using UnboundLib.Cards;
using UnboundLib.GameModes;
using UnityEngine;

new GameObject("MitaRia", typeof(MitaRiaPlugin)); // as BepInEx loads it
var player = new GameObject("Player", typeof(Player), typeof(Gun), typeof(CharacterStatModifiers)).GetComponent<Player>();
var gun = player.GetComponent<Gun>();
for (int frame = 0; frame < 28; frame++)
{
    // Frame 1, not 0: the card list fills only when the first RunFrame calls the plugin's Start.
    if (frame == 1)
    {
        CustomCard.cards.Where(c => args.Length == 0 || args.Contains(c.gameObject.name)).ToList().ForEach(c => c.Pick(player));
    }
    gun.isReloading = frame is 2 or 3 or 6 or 7;
    if (frame == 8)
    {
        Console.WriteLine($"ammo after two reloads: {gun.ammo}");
        GameModeManager.RunHooks("PickEnd");
        gun.Shoot(player, new Vector3(), Vector3.forward);
    }
    MonoBehaviour.RunFrame();
}
foreach (var bullet in GameObject.FindObjectsOfType<ProjectileHit>().Where(b => b.ownPlayer == player))
{
    Console.WriteLine($"{bullet.gameObject.name} now at {bullet.transform.position}");
}
var stats = player.GetComponent<CharacterStatModifiers>();
var links = stats.GetAdditionalData();
links.minionIDstoCardIndxMap[(1, 2)] = 0;
Console.WriteLine($"minion links before the reset: {links.minionIDstoCardIndxMap.Count}");
stats.ResetStats();
Console.WriteLine($"after: {links.minionIDstoCardIndxMap.Count}, old: {links.oldMinionIDstoCardIndxMap.Count}");
