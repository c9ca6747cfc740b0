// Stand-in for BepInEx: the base class and attribute of the plug-ins it loads.
namespace BepInEx;

public class BaseUnityPlugin : UnityEngine.MonoBehaviour { }
public class BepInPlugin : Attribute { public BepInPlugin(string GUID, string Name, string Version) { } }
