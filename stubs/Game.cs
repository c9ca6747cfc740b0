// Stand-in for the game's own classes: a player's parts, the gun and the bullets it fires.
using Photon.Pun;
using UnityEngine;

public class Player : MonoBehaviour { public CharacterData data = new(); }
public class CharacterData : MonoBehaviour { public PhotonView view = new(); }
public class ProjectileHit : MonoBehaviour { public Player ownPlayer; }
public class ObjectsToSpawn { public GameObject AddToProjectile; }

public class Gun : MonoBehaviour
{
    public int ammo;
    public bool isReloading;
    public ObjectsToSpawn[] objectsToSpawn = [];

    Quaternion getShootRotation(int bulletIndex, int burstIndex, float spread) => transform.rotation;

    // The game's shot: a bullet carrying a copy of each AddToProjectile.
    public GameObject Shoot(Player owner, Vector3 position, Vector3 heading)
    {
        var bullet = new GameObject("Bullet heading " + heading, typeof(ProjectileHit), typeof(PhotonView));
        bullet.GetComponent<ProjectileHit>().ownPlayer = owner;
        bullet.transform.position = position;
        bullet.transform.rotation = transform.rotation;
        foreach (var spawn in objectsToSpawn) GameObject.Instantiate(spawn.AddToProjectile, bullet.transform);
        return bullet;
    }
}

public class CharacterStatModifiers : MonoBehaviour { public void ResetStats() { } }

public class GunAmmo { }
public class HealthHandler { }
public class Gravity { }
public class Block { }
public class CardInfo { }
public class ApplyCardStats { }
