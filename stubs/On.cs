// Stand-in for the loader's hook events: a game method calls its hook with its own body as orig,
// or runs that body itself when no hook is added.
using System;
using UnityEngine;
using Bee = SporePlant.AttachedBee;

namespace On;

public static class RainWorld
{
    public delegate void orig_OnModsInit(global::RainWorld self);
    public static Action<orig_OnModsInit, global::RainWorld> OnModsInit;
}

public static class SporePlant
{
    public static class AttachedBee
    {
        public delegate void orig_ctor(Bee self, Room room, AbstractPhysicalObject abstrObj, BodyChunk attachedChunk, Vector2 beePos, Vector2 beeDir, float life, float lifeTime, bool beeBosting);
        public delegate void orig_Update(Bee self, bool eu);
        public static Action<orig_ctor, Bee, Room, AbstractPhysicalObject, BodyChunk, Vector2, Vector2, float, float, bool> ctor;
        public static Action<orig_Update, Bee, bool> Update;
    }
}
