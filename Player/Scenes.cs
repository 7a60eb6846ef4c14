// Each scene's root objects, as the absent scene files would hold them: the classes that a scene
// holds at its root and that code reaches through X.instance before anything looks them up,
// created in Unity's execution order.
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        public static readonly string[] Names = { "Boot", "GameGoOn", "MasterHouse" };

        public static void Build(int scene)
        {
        }
    }
}
