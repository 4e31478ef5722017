// The host's part, on the stand-in in stubs/: loads the mod, opens its settings page, pops bees.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Menu.Remix.MixedUI;
using UnityEngine;

BeeBoom.BeeBoom plugin = new();
// OnEnable is not public, so it is called by reflection, and it must run before OnModsInit below
// because the game methods reach the mod only through the hooks it adds.
plugin.GetType().GetMethod("OnEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, null);
new RainWorld().OnModsInit();

// The registry is a plain dictionary, so this throws if the mod did not register its settings
// under its GUID during OnModsInit.
OptionInterface options = MachineConnector.GetRegisteredOI(BeeBoom.BeeBoom.PLUGIN_GUID);
options.Initialize();
foreach (UIelement element in options.Tabs[0].items)
{
    Console.WriteLine($"{element.GetType().Name} at ({element.pos.x}, {element.pos.y}): {(element as OpLabel)?.text ?? element.description}");
}
Configurable<float> setting = options.Tabs[0].items.OfType<OpUpdown>().Single().cfg;
if (args.Length > 0)
{
    // The invariant culture makes "0.5" parse the same on every machine, and the setter then
    // clamps the value to the range the settings bind.
    setting.Value = float.Parse(args[0], CultureInfo.InvariantCulture);
}
Console.WriteLine($"Damage Factor: {setting.Value}");

Room room = new();
AbstractPhysicalObject beeObject = new();
beeObject.stuckObjects.Add(new AbstractPhysicalObject());
// With life 1 and lifeTime 4, each Update takes 0.25 off, so the bee pops on frame 4.
SporePlant.AttachedBee bee = new(room, beeObject, null, new Vector2(100f, 100f), default, 1f, 4f, false);
for (int frame = 1; frame <= 6; frame++)
{
    bee.Update(false);
    Console.WriteLine($"Frame {frame}: popped {bee.popped}, {room.objects.Count} objects in the room");
}
// A life of 0 marks this bee popped in its constructor, so it explodes without any Update.
new SporePlant.AttachedBee(room, new AbstractPhysicalObject(), null, new Vector2(300f, 100f), default, 0f, 4f, false);
Console.WriteLine("The room received: " + string.Join(", ", room.objects.GroupBy(o => o.GetType().Name).Select(g => $"{g.Key} {g.Count()}")));
Console.WriteLine("Damage: " + string.Join(", ", room.objects.OfType<Explosion>().Select(e => e.damage)));
Console.WriteLine($"Sounds: {string.Join(", ", room.sounds)}; stuck object deactivated: {!beeObject.stuckObjects[0].active}");
