// Stand-in for Photon PUN on one client: views, the prefab pool and networked instantiation.
using UnityEngine;
namespace Photon.Pun;

public class PhotonView : MonoBehaviour
{
    static int lastViewID;
    public int ViewID;
    public bool IsMine = true;
    public object[] InstantiationData;
    void Awake() => ViewID = ++lastViewID;
    public static PhotonView Find(int viewID) => FindObjectsOfType<PhotonView>().FirstOrDefault(v => v.ViewID == viewID);
}

public interface IPunInstantiateMagicCallback { void OnPhotonInstantiate(PhotonMessageInfo info); }
public struct PhotonMessageInfo { public PhotonView photonView; }

public static class PhotonNetwork
{
    public static bool OfflineMode;
    public static readonly Dictionary<string, GameObject> PrefabPool = [];
    public static void RegisterPrefab(this Dictionary<string, GameObject> pool, string name, GameObject prefab) => pool[name] = prefab;

    /// <summary>
    /// The rotation argument is ignored in this stub, unlike PUN, which gives the new object that
    /// rotation.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        var copy = GameObject.Instantiate(PrefabPool[prefabName], null);
        copy.transform.position = position;
        var view = copy.GetComponent<PhotonView>();
        view.InstantiationData = data;
        copy.GetComponent<IPunInstantiateMagicCallback>()?.OnPhotonInstantiate(new() { photonView = view });
        return copy;
    }
}
