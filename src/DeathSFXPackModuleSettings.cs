/*
 * Holds the player's choices: two toggles for the pre-death and respawn sounds, and two integers
 * that select the normal and golden death sounds from DeathSounds. Each Create…Entry method builds
 * a slider across the enum's values. The slider writes its position back into the matching
 * property when changed, and the module's sound hook reads that property.
 */
using System;
using static Celeste.Mod.DeathSFXPack.DeathSFXPackModule;

namespace Celeste.Mod.DeathSFXPack;

public class DeathSFXPackModuleSettings : EverestModuleSettings
{
    [SettingName("MODSETTING_DEATHIN")]
    [SettingSubText("MODSETTING_DEATHIN_CONTEXT")]
    public bool DeathIn { get; set; } = true;

    [SettingName("MODSETTING_RESPAWN")]
    public bool Respawn { get; set; } = true;

    /// <summary>
    /// Starts at zero, which is Default, so the game's own sound plays until another option is
    /// picked.
    /// </summary>
    public int DeathSoundEffect { get; set; }
    private TextMenu.Slider DeathSoundEffectEntry;
    public void CreateDeathSoundEffectEntry(TextMenu menu, bool inGame)  // https://github.com/EverestAPI/Everest/wiki/Mod-Settings#custom-slider-option-values
    {
        Array enumValues = Enum.GetValues(typeof(DeathSounds));
        Array.Sort(enumValues as int[]);

        // The slider position is used directly as the enum value, and each label is a dialog key
        // made from the member name in upper case; for example, position 5 shows
        // MODSETTING_DEATHSOUNDEFFECT_KIRBY.
        menu.Add(DeathSoundEffectEntry = new TextMenu.Slider(Dialog.Clean("MODSETTING_DEATHSOUNDEFFECT"), i =>
            Dialog.Clean($"MODSETTING_DEATHSOUNDEFFECT_{enumValues.GetValue(i)}".ToUpper()), 0, enumValues.Length - 1, DeathSoundEffect));
        DeathSoundEffectEntry.Change(sound => DeathSoundEffect = sound);
    }

    public int GoldenDeathSoundEffect { get; set; }
    private TextMenu.Slider GoldenDeathSoundEffectEntry;
    public void CreateGoldenDeathSoundEffectEntry(TextMenu menu, bool inGame)  // https://github.com/EverestAPI/Everest/wiki/Mod-Settings#custom-slider-option-values
    {
        Array enumValues = Enum.GetValues(typeof(DeathSounds));
        Array.Sort(enumValues as int[]);

        // Uses the same option labels as the normal death slider; only the title key and the
        // property it writes differ.
        menu.Add(GoldenDeathSoundEffectEntry = new TextMenu.Slider(Dialog.Clean("MODSETTING_GOLDENDEATHSOUNDEFFECT"), i =>
            Dialog.Clean($"MODSETTING_DEATHSOUNDEFFECT_{enumValues.GetValue(i)}".ToUpper()), 0, enumValues.Length - 1, GoldenDeathSoundEffect));
        GoldenDeathSoundEffectEntry.Change(sound => GoldenDeathSoundEffect = sound);
    }
}
