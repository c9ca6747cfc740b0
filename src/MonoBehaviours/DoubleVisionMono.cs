/*
 * Adds a second bullet beside the player's shot: Start builds a separate DoubleGun, copies the
 * attached Gun's stats into it and hands it to a SpawnBulletsEffect added to the player's object.
 * A PickEnd hook copies those stats again after each pick phase, and OnDestroy removes that hook.
 */
using System.Collections;
using System.Reflection;
using ModdingUtils.MonoBehaviours;
using UnboundLib.GameModes;
using UnityEngine;

namespace MitaRia.MonoBehaviours
{
    public class DoubleVisionMono : MonoBehaviour
    {
        private Player player;
        private Gun gun;
        private Gun newGun;
        private ProjectileHit projectile;

        private void Awake()
        {

        }

        private void Start()
        {
            this.player = base.GetComponent<Player>();
            this.gun = base.GetComponent<Gun>();
            this.projectile = base.GetComponent<ProjectileHit>();
            this.newGun = new GameObject("DoubleGun").AddComponent<DoubleGun>();
            var spawnBulletEffect = player.gameObject.AddComponent<SpawnBulletsEffect>();
            // Calls Gun's non-public getShootRotation by reflection with the arguments 0, 0 and
            // 0f, and turns the resulting rotation into a direction by rotating the forward
            // vector.
            spawnBulletEffect.SetDirection((Quaternion)typeof(Gun).InvokeMember("getShootRotation", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, gun, new object[] { 0, 0, 0f }) * Vector3.forward);
            // Offsets the spawn point 0.25 units along the gun's local right axis, so the
            // extra bullet appears beside the shot.
            spawnBulletEffect.SetPosition(gun.transform.position + 0.25f * gun.transform.right);

            SpawnBulletsEffect.CopyGunStats(gun, newGun);
            spawnBulletEffect.SetGun(newGun);

            GameModeManager.AddHook("PickEnd", OnPickEnd);
        }

        private void OnDestroy()
        {
            GameModeManager.RemoveHook("PickEnd", OnPickEnd);
        }

        private IEnumerator OnPickEnd(IGameModeHandler gm)
        {
            // Brings newGun back in step with any changes made to gun during the pick phase.
            SpawnBulletsEffect.CopyGunStats(gun, newGun);
            yield break;
        }
    }

    class DoubleGun : Gun { }
}
