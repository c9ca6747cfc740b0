// Stand-in for ModdingUtils: an effect that fires an extra bullet from a gun of its own.
using UnityEngine;
namespace ModdingUtils.MonoBehaviours;

public class SpawnBulletsEffect : MonoBehaviour
{
    Vector3 direction, position;
    Gun gun;
    public void SetDirection(Vector3 direction) => this.direction = direction;
    public void SetPosition(Vector3 position) => this.position = position;
    public void SetGun(Gun gun) => this.gun = gun;
    void Start() => gun.Shoot(GetComponent<Player>(), position, direction);
    public static void CopyGunStats(Gun from, Gun to) => (to.ammo, to.objectsToSpawn) = (from.ammo, from.objectsToSpawn);
}
