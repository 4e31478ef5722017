/*
 * Builds the Remix options page for a single float setting, the bee explosion damage factor. The
 * constructor clears the config and binds that setting. Initialize then makes one tab with a
 * heading and calls AddOption to place an up-down box and its label.
 */
using UnityEngine;
using Menu.Remix.MixedUI;
using RWCustom;

namespace BeeBoom;

public class BeeOptionInterface : OptionInterface
{

    /// <summary>
    /// Static so Hooks.Explode can read it without a reference to this instance.
    /// </summary>
    public static Configurable<float> cfgBeeDamageMultiplier;

    private OpLabel currentPresetLabel;

    private BeeBoom plugin;


    public override void Initialize()
    {
        base.Initialize();

        Tabs = new OpTab[]
        {
            new OpTab(this, Translate("Settings"))
        };

        OpLabel configLabel = new OpLabel(new Vector2(100f, 560f), new Vector2(400f, 30f), "Settings", bigText: true);

        Tabs[0].AddItems(configLabel);



        AddOption(cfgBeeDamageMultiplier, Tabs[0], 36, 0);

    }

    /// <summary>
    /// offsetY moves the row down from a base height of 550, and sign goes to the up-down box.
    /// </summary>
    void AddOption(Configurable<float> configurable, OpTab opTab, int offsetY, int sign)
    {
        float tempX = 20f;
        float tempY = 550f;

        OpUpdown opUpdown = new OpUpdown(configurable, new Vector2(tempX, tempY - offsetY), 550f)
        {
            description = configurable.info.description,
            sign = sign
        };

        UIfocusable.MutualVerticalFocusableBind(opUpdown, opUpdown);

        // The label text is the first tag of the setting's info, here "Damage Factor".
        OpLabel opLabel = new OpLabel(new Vector2(10f + tempX, tempY - offsetY), new Vector2(170f, 36f), Custom.ReplaceLineDelimeters(configurable.info.Tags[0] as string), FLabelAlignment.Left)
        {
            description = configurable.info.description,
            bumpBehav = opUpdown.bumpBehav
        };

        opTab.AddItems(opUpdown, opLabel);
    }

    public BeeOptionInterface(BeeBoom beeBoom)
    {
        this.plugin = beeBoom;
        this.config.configurables.Clear();

        // Accepts 0.1 to 10 with a default of 1.
        cfgBeeDamageMultiplier = config.Bind("cfgBeeDamageMultiplier", 1f, new ConfigurableInfo("Modifies the damage from bees exploding. The default damage is equivalent to a Grenade.", new ConfigAcceptableRange<float>(0.1f, 10f), "", "Damage Factor"));

    }

}
