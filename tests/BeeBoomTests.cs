/*
 * Runs the mod without the game: the plugin is enabled once for the class, and the tests call game
 * methods (OnModsInit, the bee's constructor or Update) so that the mod's hooks run. They check
 * that the settings are registered, the settings page and its clamped damage factor, and the
 * objects a popping bee leaves in the room.
 */
using System.Linq;
using System.Reflection;
using BeeBoom;
using Menu.Remix.MixedUI;
using UnityEngine;
using Xunit;
using Plugin = BeeBoom.BeeBoom;

namespace BeeBoomTests;

public class BeeBoomTests
{
    // The hooks are static, so the plugin is created and enabled once, as the loader does.
    static readonly Plugin plugin = new();

    static BeeBoomTests()
    {
        typeof(Plugin).GetMethod("OnEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);
    }

    [Fact]
    public void ModsInitRegistersTheOptionsAndSwallowsAFailure()
    {
        new RainWorld().OnModsInit();
        Assert.Same(plugin.options, MachineConnector.GetRegisteredOI(Plugin.PLUGIN_GUID));

        Plugin.Instance = null;
        // With Instance null, the hook must catch its own failure, so the test passes only if this
        // call does not throw.
        new RainWorld().OnModsInit();
        Plugin.Instance = plugin;
    }

    [Fact]
    public void SettingsPageHoldsTheDamageFactorWithinItsRange()
    {
        plugin.options.Initialize();
        OpTab tab = Assert.Single(plugin.options.Tabs);
        Assert.Equal("Settings: Settings(100, 560) (20, 514) Damage Factor(30, 514)", tab.name + ": " + string.Join(" ", tab.items.Select(e => $"{(e as OpLabel)?.text}({e.pos.x}, {e.pos.y})")));
        OpUpdown updown = (OpUpdown)tab.items[1];
        Assert.Same(BeeOptionInterface.cfgBeeDamageMultiplier, updown.cfg);
        Assert.Equal((updown.cfg.info.description, 1f), (updown.description, updown.cfg.Value));

        updown.cfg.Value = 50f;
        Assert.Equal(10f, updown.cfg.Value);
        updown.cfg.Value = 0f;
        Assert.Equal(0.1f, updown.cfg.Value);
        // Restores the default so that other tests see a factor of 1.
        updown.cfg.Value = 1f;
    }

    [Fact]
    public void PoppingBeeExplodesOnce()
    {
        Room room = new();
        AbstractPhysicalObject beeObject = new();
        beeObject.stuckObjects.Add(new AbstractPhysicalObject());
        SporePlant.AttachedBee bee = new(room, beeObject, null, new Vector2(50f, 50f), default, 1f, 2f, false);
        bee.Update(false);
        Assert.Empty(room.objects);

        // With life 1 and lifeTime 2, this second Update takes life to 0 and pops the bee, and the
        // third Update checks that it does not explode again.
        bee.Update(false);
        bee.Update(false);
        Assert.Equal("SootMark 1, Explosion 1, ExplosionLight 2, ExplosionSpikes 1, ShockWave 1, Spark 75, FlashingSmoke 25, BombFragment 6", string.Join(", ", room.objects.GroupBy(o => o.GetType().Name).Select(g => g.Key + " " + g.Count())));
        Assert.Equal(2f, room.objects.OfType<Explosion>().Single().damage);
        Assert.Equal(new[] { SoundID.Bomb_Explode }, room.sounds);
        Assert.False(beeObject.stuckObjects[0].active);
    }

    [Fact]
    public void BeeCreatedPoppedExplodesWithSprayTurnedFromASolidTile()
    {
        Room room = new();
        room.solidTiles.UnionWith(new[] { (2, 1), (2, 2) });
        // 39.99 / 20 floors to column 1 and 40 / 20 gives row 2, so the bee sits just left of the
        // solid tile (2, 2), and no smoke may head right into it.
        new SporePlant.AttachedBee(room, new AbstractPhysicalObject(), null, new Vector2(39.99f, 40f), default, 0f, 1f, false);
        Assert.Single(room.objects.OfType<Explosion>());
        Assert.All(room.objects.OfType<Explosion.FlashingSmoke>(), smoke => Assert.True(smoke.vel.x < 0.01f));
    }
}
