/*
 * Makes bees from spore plants explode when they pop. The plugin constructor builds the options
 * object and stores itself in the static Instance. OnEnable then hands the logger to Hooks, which
 * wraps the bee constructor and Update and registers the options once mods initialize. Both bee
 * hooks call Explode when a bee is popped, and Explode spawns the blast, effects, shrapnel and
 * sound with damage scaled by the configured multiplier.
 */
using System;
using BepInEx;
using RWCustom;
using UnityEngine;
using BepInEx.Logging;
using Random = UnityEngine.Random;


namespace BeeBoom;

[BepInPlugin(PLUGIN_GUID, PLUGIN_NAME, PLUGIN_VERSION)]
public class BeeBoom : BaseUnityPlugin
{
    public const string PLUGIN_GUID = "altevo.bee_boom";
    public const string PLUGIN_NAME = "Exploding Bees";
    public const string PLUGIN_VERSION = "1.0.0";

    public BeeOptionInterface options;

    public BeeBoom()
    {
        this.options = new BeeOptionInterface(this);
        // Instance must be set here because ModsInitHook reads BeeBoom.Instance.options during
        // registration.
        BeeBoom.Instance = this;
    }

    public static BeeBoom Instance;

    void OnEnable()
    {
        Hooks.Initiate(this.Logger);
    }
}



public static class Hooks
{
    public static ManualLogSource Logger { get; private set; }

    public static void Initiate(ManualLogSource Logger)
    {
        On.SporePlant.AttachedBee.ctor += BeeConstructorHook;
        On.SporePlant.AttachedBee.Update += BeeUpdateHook;

        On.RainWorld.OnModsInit += ModsInitHook;
        Hooks.Logger = Logger;
    }

    private static void ModsInitHook(On.RainWorld.orig_OnModsInit orig, RainWorld self)
    {
        orig(self);
        try
        {
            // Any registration failure is swallowed, so the mod keeps loading without its options
            // page.
            MachineConnector.SetRegisteredOI(BeeBoom.PLUGIN_GUID, BeeBoom.Instance.options);
        }
        catch (Exception)
        {
        }
    }

    static void BeeUpdateHook(On.SporePlant.AttachedBee.orig_Update orig, SporePlant.AttachedBee self, bool eu)
    {
        // Reading popped before orig lets the hook act only on the frame it turns true, not on
        // every later frame.
        bool wasPopped = self.popped;

        orig(self, eu);

        if (self.popped && !wasPopped)
        {
            Explode(self.room, self);
        }
    }
    static void BeeConstructorHook(On.SporePlant.AttachedBee.orig_ctor orig, SporePlant.AttachedBee self, Room room, AbstractPhysicalObject abstrObj, BodyChunk attachedChunk, Vector2 beePos, Vector2 beeDir, float life, float lifeTime, bool beeBosting)
    {
        orig(self, room, abstrObj, attachedChunk, beePos, beeDir, life, lifeTime, beeBosting);

        // A bee that is already popped when built never shows a false-to-true change in Update, so
        // it explodes here instead.
        if (self.popped) Explode(room, self);
    }
    public static void Explode(Room room, SporePlant.AttachedBee bee)
    {
        // The blast centre sits 35% of the way from the chunk's current position toward its last
        // one.
        Vector2 vector = Vector2.Lerp(bee.firstChunk.pos, bee.firstChunk.lastPos, 0.35f);
        Color explosionColor = new Color(1f, 0.4f, 0.3f);

        room.AddObject(new SootMark(room, vector, 80f, true));
        // Damage is twice the configured factor, so the default 1 gives 2 and the allowed 0.1 to
        // 10 gives 0.2 to 20.
        room.AddObject(new Explosion(room, bee, vector, 7, 250f, 6.2f, 2 * BeeOptionInterface.cfgBeeDamageMultiplier.Value, 280f, 0.25f, null, 1f, 160f, 1f));
        room.AddObject(new Explosion.ExplosionLight(vector, 280f, 1f, 7, explosionColor));
        room.AddObject(new Explosion.ExplosionLight(vector, 230f, 1f, 3, new Color(1f, 1f, 1f)));
        room.AddObject(new ExplosionSpikes(room, vector, 14, 30f, 9f, 7f, 170f, explosionColor));
        room.AddObject(new ShockWave(vector, 330f, 0.045f, 5, false));
        for (int m = 0; m < 25; m++)
        {
            Vector2 vector2 = Custom.RNV();
            // If the random direction hits a solid tile 20 units out, it is flipped when the
            // opposite side is open. Otherwise it is replaced by a new random direction, which is
            // not checked again.
            if (room.GetTile(vector + vector2 * 20f).Solid)
            {
                if (!room.GetTile(vector - vector2 * 20f).Solid)
                {
                    vector2 *= -1f;
                }
                else
                {
                    vector2 = Custom.RNV();
                }
            }
            for (int n = 0; n < 3; n++)
            {
                room.AddObject(new Spark(vector + vector2 * Mathf.Lerp(30f, 60f, UnityEngine.Random.value), vector2 * Mathf.Lerp(7f, 38f, UnityEngine.Random.value) + Custom.RNV() * 20f * UnityEngine.Random.value, Color.Lerp(explosionColor, new Color(1f, 1f, 1f), UnityEngine.Random.value), null, 11, 28));
            }
            room.AddObject(new Explosion.FlashingSmoke(vector + vector2 * 40f * UnityEngine.Random.value, vector2 * Mathf.Lerp(4f, 20f, Mathf.Pow(UnityEngine.Random.value, 2f)), 1f + 0.05f * UnityEngine.Random.value, new Color(1f, 1f, 1f), explosionColor, UnityEngine.Random.Range(3, 11)));
        }
        // Each fragment's angle falls in its own 60-degree sector. For example, i = 2 with a
        // random value of 0.5 gives 2.5 / 6 × 360 = 150 degrees.
        for (int i = 0; i < 6; i++)
        {
            room.AddObject(new ScavengerBomb.BombFragment(vector, Custom.DegToVec((i + UnityEngine.Random.value) / 6f * 360f) * Mathf.Lerp(18f, 38f, UnityEngine.Random.value)));
        }
        room.ScreenMovement(vector, default(Vector2), 1.3f);
        // Deactivates each stick on the bee's abstract object so it lets go of what it was
        // attached to.
        for (int i = 0; i < bee.abstractPhysicalObject.stuckObjects.Count; i++)
        {
            bee.abstractPhysicalObject.stuckObjects[i].Deactivate();
        }
        room.PlaySound(SoundID.Bomb_Explode, vector);
    }
}
