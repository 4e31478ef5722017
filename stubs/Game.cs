// Stand-in for the game, with only what the mod, its example and its tests call.
using System;
using System.Collections.Generic;
using Menu.Remix.MixedUI;
using UnityEngine;
using BeeHooks = On.SporePlant.AttachedBee;

public class RainWorld
{
    public void OnModsInit() => On.RainWorld.OnModsInit?.Invoke(self => { }, this);
}

public static class MachineConnector
{
    static Dictionary<string, OptionInterface> registered = new();

    public static void SetRegisteredOI(string id, OptionInterface oi) => registered[id] = oi;
    public static OptionInterface GetRegisteredOI(string id) => registered[id];
}

public class Room
{
    public class Tile { public bool Solid; }

    public List<object> objects = new();
    public List<SoundID> sounds = new();
    public HashSet<(int x, int y)> solidTiles = new();

    public void AddObject(object obj) => objects.Add(obj);
    public Tile GetTile(Vector2 pos) => new Tile { Solid = solidTiles.Contains(((int)MathF.Floor(pos.x / 20f), (int)MathF.Floor(pos.y / 20f))) };
    /// <summary>
    /// The stub ignores the call, while the game's ScreenMovement shakes the camera.
    /// </summary>
    public void ScreenMovement(Vector2? pos, Vector2 bump, float shake) { }
    /// <summary>
    /// The stub only records the sound ID in sounds so it can be checked, while the game plays the
    /// sound at the position.
    /// </summary>
    public void PlaySound(SoundID id, Vector2 pos) => sounds.Add(id);
}

public enum SoundID { Bomb_Explode }

public class BodyChunk { public Vector2 pos, lastPos; }

public class AbstractPhysicalObject
{
    public List<AbstractPhysicalObject> stuckObjects = new();
    public bool active = true;

    public void Deactivate() => active = false;
}

public class SporePlant
{
    public class AttachedBee
    {
        public Room room;
        public BodyChunk firstChunk;
        public AbstractPhysicalObject abstractPhysicalObject;
        public bool popped;
        float life, lifeTime;

        public AttachedBee(Room room, AbstractPhysicalObject abstrObj, BodyChunk attachedChunk, Vector2 beePos, Vector2 beeDir, float life, float lifeTime, bool beeBosting)
        {
            BeeHooks.orig_ctor orig = (self, room, abstrObj, _, beePos, _, life, lifeTime, _) =>
            {
                (self.room, self.abstractPhysicalObject, self.life, self.lifeTime, self.popped) = (room, abstrObj, life, lifeTime, life <= 0f);
                self.firstChunk = new BodyChunk { pos = beePos, lastPos = beePos };
            };
            if (BeeHooks.ctor == null) orig(this, room, abstrObj, attachedChunk, beePos, beeDir, life, lifeTime, beeBosting);
            else BeeHooks.ctor(orig, this, room, abstrObj, attachedChunk, beePos, beeDir, life, lifeTime, beeBosting);
        }

        public void Update(bool eu)
        {
            BeeHooks.orig_Update orig = (self, eu) =>
            {
                self.life -= 1f / self.lifeTime;
                self.popped |= self.life <= 0f;
            };
            if (BeeHooks.Update == null) orig(this, eu);
            else BeeHooks.Update(orig, this, eu);
        }
    }
}

public class SootMark { public SootMark(Room room, Vector2 pos, float rad, bool bigSprite) { } }

public class Explosion
{
    public float damage;

    /// <summary>
    /// The stub keeps only damage and ignores every other argument, while the game's Explosion
    /// applies its force, damage and stun to nearby objects as it updates.
    /// </summary>
    public Explosion(Room room, object source, Vector2 pos, int lifeTime, float rad, float force, float damage, float stun, float deafen, object killTagHolder, float killTagFactor, float minStun, float noise) => this.damage = damage;

    public class ExplosionLight { public ExplosionLight(Vector2 pos, float rad, float alpha, int lifeTime, Color color) { } }

    public class FlashingSmoke
    {
        public Vector2 vel;

        public FlashingSmoke(Vector2 pos, Vector2 vel, float size, Color smokeColor, Color flashColor, int lifeTime) => this.vel = vel;
    }
}

public class ExplosionSpikes { public ExplosionSpikes(Room room, Vector2 pos, int spikes, float innerRad, float lifeTime, float width, float length, Color color) { } }

public class ShockWave { public ShockWave(Vector2 pos, float size, float intensity, int lifeTime, bool highLayer) { } }

public class Spark { public Spark(Vector2 pos, Vector2 vel, Color color, object lizard, int lifeTime, int maxLifeTime) { } }

public class ScavengerBomb
{
    public class BombFragment { public BombFragment(Vector2 pos, Vector2 vel) { } }
}

public enum FLabelAlignment { Center, Left }

namespace RWCustom
{
    public static class Custom
    {
        public static Vector2 RNV() => DegToVec(UnityEngine.Random.value * 360f);
        public static Vector2 DegToVec(float degrees) => new Vector2(MathF.Sin(degrees * MathF.PI / 180f), MathF.Cos(degrees * MathF.PI / 180f));
        public static string ReplaceLineDelimeters(string text) => text.Replace("\\n", "\n");
    }
}
