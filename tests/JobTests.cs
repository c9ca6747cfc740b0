/*
 * xUnit tests for the cards, run on the stub engine by stepping frames by hand. The static
 * constructor creates the plugin once, and its Start builds the cards on the first RunFrame, so
 * Pick steps a frame before looking a card up by name. Objects are never removed, so bullets and
 * components from earlier tests stay live and keep getting Update calls; lookups therefore filter
 * by owner.
 */
using System.Linq;
using MitaRia;
using MitaRia.Cards.Extensions;
using UnboundLib.Cards;
using UnboundLib.GameModes;
using UnityEngine;
using Xunit;

public class JobTests
{
    static JobTests() => new GameObject("MitaRia", typeof(MitaRiaPlugin));

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) MonoBehaviour.RunFrame();
    }

    static Player Pick(Player player, string card)
    {
        // The first call ever runs the plugin's Start and fills the card list; later calls only
        // advance one frame for every live component.
        Frames(1);
        CustomCard.cards.Single(c => c.gameObject.name == card).Pick(player);
        return player;
    }

    static Player NewPlayer(string card) => Pick(new GameObject("Player", typeof(Player), typeof(Gun), typeof(CharacterStatModifiers)).GetComponent<Player>(), card);

    [Fact]
    public void AdaptMagAddsOneRoundPerReload()
    {
        var gun = NewPlayer("AdaptMag").GetComponent<Gun>();
        // Reload spans of 1 and 3 frames, each ended by a frame out of reload; expecting 2 rather
        // than 4 means ammo grows per span, not per reloading frame.
        foreach (var frames in new[] { 1, 3 })
        {
            gun.isReloading = true;
            Frames(frames);
            gun.isReloading = false;
            Frames(1);
        }
        Assert.Equal(2, gun.ammo);
    }

    [Fact]
    public void DoubleVisionFiresBesideFromAGunRefreshedOnPickEnd()
    {
        var player = Pick(NewPlayer("DoubleVision"), "FlappyBullets");
        GameModeManager.RunHooks("PickEnd");
        Frames(10);
        // This player's gun is never fired here, so the one bullet owned by them must be spawned
        // during these ten frames; Single fails on zero or two.
        var extra = GameObject.FindObjectsOfType<ProjectileHit>().Single(b => b.ownPlayer == player);
        Assert.Equal(new Vector3(0.25f, 1, 0), extra.transform.position);
    }

    [Fact]
    public void FlappyBulletsFlapOnceAHalfSecond()
    {
        var player = NewPlayer("FlappyBullets");
        var bullet = player.GetComponent<Gun>().Shoot(player, new Vector3(), Vector3.forward);
        // Components started here get 17 Update calls, since a new MonoBehaviour starts and
        // updates in the same RunFrame; at the stub's Time.deltaTime of 1/16 that is 1.0625
        // seconds.
        Frames(17);
        Assert.Equal(2, bullet.transform.position.y);
    }

    [Fact]
    public void ResetStatsKeepsTheOldMinionLinksAndStartsAFreshMap()
    {
        var stats = NewPlayer("AdaptMag").GetComponent<CharacterStatModifiers>();
        var links = stats.GetAdditionalData();
        // links is fetched before ResetStats and read afterwards, so the value 3 under (1, 2) is
        // expected in the old map while the current map must be empty.
        links.minionIDstoCardIndxMap[(1, 2)] = 3;
        stats.ResetStats();
        Assert.Equal(3, links.oldMinionIDstoCardIndxMap[(1, 2)]);
        Assert.Empty(links.minionIDstoCardIndxMap);
    }
}
