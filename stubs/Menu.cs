// Stand-in for the game's settings menu, with only what the mod, its example and its tests call.
using System.Collections.Generic;
using UnityEngine;

namespace Menu.Remix.MixedUI;

public class OptionInterface
{
    public class ConfigHolder
    {
        public Dictionary<string, object> configurables = new();

        public Configurable<T> Bind<T>(string key, T defaultValue, ConfigurableInfo info) => (Configurable<T>)(configurables[key] = new Configurable<T> { info = info, Value = defaultValue });
    }

    public OpTab[] Tabs;
    public ConfigHolder config = new();

    /// <summary>
    /// Returns the text unchanged, whereas the game's Translate looks it up for the current
    /// language.
    /// </summary>
    public string Translate(string text) => text;
    public virtual void Initialize() { }
}

public class Configurable<T>
{
    public ConfigurableInfo info;
    T value;

    public T Value
    {
        get => value;
        set => this.value = info.acceptable is ConfigAcceptableRange<T> range ? range.Clamp(value) : value;
    }
}

public class ConfigAcceptableRange<T>
{
    T min, max;

    public ConfigAcceptableRange(T min, T max) => (this.min, this.max) = (min, max);
    public T Clamp(T value) => Comparer<T>.Default.Compare(value, min) < 0 ? min : Comparer<T>.Default.Compare(value, max) > 0 ? max : value;
}

public class ConfigurableInfo
{
    public string description;
    public object acceptable;
    public object[] Tags;

    public ConfigurableInfo(string description, object acceptable, string autoTab, params object[] tags) => (this.description, this.acceptable, Tags) = (description, acceptable, tags);
}

public class OpTab
{
    public string name;
    public List<UIelement> items = new();

    public OpTab(OptionInterface owner, string name) => this.name = name;
    public void AddItems(params UIelement[] elements) => items.AddRange(elements);
}

public class UIelement
{
    public Vector2 pos;
    public string description;
    public object bumpBehav;
}

public class UIfocusable : UIelement
{
    /// <summary>
    /// Empty here, whereas the game's method links the two elements for up and down keyboard
    /// navigation.
    /// </summary>
    public static void MutualVerticalFocusableBind(UIfocusable bottom, UIfocusable top) { }
}

public class OpLabel : UIelement
{
    public string text;

    public OpLabel(Vector2 pos, Vector2 size, string text, FLabelAlignment alignment = FLabelAlignment.Center, bool bigText = false) => (this.pos, this.text) = (pos, text);
}

public class OpUpdown : UIfocusable
{
    public Configurable<float> cfg;
    public int sign;

    public OpUpdown(Configurable<float> config, Vector2 pos, float sizeX) => (cfg, this.pos) = (config, pos);
}
