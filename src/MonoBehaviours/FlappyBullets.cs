/*
 * Spawns a networked effect that makes bullets flap upwards. FlappyMono registers a prefab with
 * Photon's pool; the prefab is built once in code and kept across scene loads. Each later
 * FlappyMono spawns that prefab over the network and passes its parent bullet's view ID.
 * FlappyBulletEffect uses that ID to find the bullet, parents itself to it and lifts it one unit
 * every half second.
 */
using Photon.Pun;
using UnityEngine;

namespace MitaRia.MonoBehaviours
{
    public class FlappyBulletsAssets
    {
        internal static GameObject flapBullet
        {
            get
            {
                // The prefab object is built on first access and cached, so every caller gets the
                // same instance.
                if (_flapBullet != null) { return _flapBullet; }

                _flapBullet = new GameObject("FlappyBullets", typeof(FlappyBulletEffect), typeof(PhotonView));
                GameObject.DontDestroyOnLoad(_flapBullet);

                return _flapBullet;
            }
            set { }
        }

        private static GameObject _flapBullet;
    }


    public class FlappyMono : MonoBehaviour
    {
        /// <summary>
        /// Shared by all instances: the first FlappyMono to reach Start only sets this flag and
        /// spawns nothing, and later instances spawn the effect.
        /// </summary>
        private static bool Initialized;
        private void Awake()
        {
            if (!Initialized) { PhotonNetwork.PrefabPool.RegisterPrefab(FlappyBulletsAssets.flapBullet.name, FlappyBulletsAssets.flapBullet); }
        }
        private void Start()
        {
            if (!Initialized)
            {
                Initialized = true;
                return;
            }

            // Only the owning client spawns, or any client when offline, so a networked bullet
            // gets one effect rather than one for each client.
            if (!PhotonNetwork.OfflineMode && !base.gameObject.transform.parent.GetComponent<ProjectileHit>().ownPlayer.data.view.IsMine)
            { return; }

            PhotonNetwork.Instantiate(FlappyBulletsAssets.flapBullet.name, base.transform.position, base.transform.rotation, 0, new object[]
            {
            base.gameObject.transform.parent.GetComponent<PhotonView>().ViewID
            });
        }
    }

    // Rides on the bullet whose view ID it was given and makes it flap upwards.
    public class FlappyBulletEffect : MonoBehaviour, IPunInstantiateMagicCallback
    {
        private const float flapInterval = 0.5f;
        private Transform bullet;
        private float sinceFlap;

        public void OnPhotonInstantiate(PhotonMessageInfo info)
        {
            // Index 0 is the bullet's view ID passed in Start.
            this.bullet = PhotonView.Find((int)info.photonView.InstantiationData[0]).transform;
            this.transform.SetParent(this.bullet);
        }

        private void Update()
        {
            // The registered prefab rides on no bullet.
            if (this.bullet == null) { return; }
            this.sinceFlap += Time.deltaTime;
            if (this.sinceFlap >= flapInterval)
            {
                // Subtracting the interval keeps any leftover time: 0.52 s becomes 0.02 s, so
                // flaps stay half a second apart, at most one per frame.
                this.sinceFlap -= flapInterval;
                this.bullet.position += Vector3.up;
            }
        }
    }
}
