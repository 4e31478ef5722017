// Stand-in for the mod loader (BepInEx), with only what the mod calls.
using System;

namespace BepInEx
{
    public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }

    public class BaseUnityPlugin { protected Logging.ManualLogSource Logger = new(); }
}

namespace BepInEx.Logging
{
    public class ManualLogSource { }
}
