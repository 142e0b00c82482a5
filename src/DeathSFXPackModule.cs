/*
 * Replaces Madeline's death-related sound events with ones chosen in the settings, by hooking
 * Audio.CreateInstance while the module is loaded. Load attaches the hook and Unload removes it.
 * The constructor stores the instance so the static Settings accessor can reach the saved
 * settings. PlayCustomSound handles each event that is created. It swaps the normal or
 * golden-berry death path for a custom event named after the selected DeathSounds member, and
 * mutes the pre-death or revive sound when its toggle is off. Other paths pass through unchanged.
 */
using Celeste.Mod;
using Microsoft.Xna.Framework;
using System;

namespace Celeste.Mod.DeathSFXPack;

public class DeathSFXPackModule : EverestModule
{
    #region Setup
    public static DeathSFXPackModule Instance { get; private set; }

    public override Type SettingsType => typeof(DeathSFXPackModuleSettings);
    /// <summary>
    /// Reads through Instance, so this works only after the constructor has run.
    /// </summary>
    public static DeathSFXPackModuleSettings Settings => (DeathSFXPackModuleSettings) Instance._Settings;

    public DeathSFXPackModule()
    {
        Instance = this;
    }

    public override void Load()
    {
        On.Celeste.Audio.CreateInstance += PlayCustomSound;
    }

    public override void Unload()
    {
        On.Celeste.Audio.CreateInstance -= PlayCustomSound;
    }
    #endregion

    #region Hooks
    public static FMOD.Studio.EventInstance PlayCustomSound(On.Celeste.Audio.orig_CreateInstance orig, string path, Vector2? position)
    {
        // Default keeps the game's own sound.
        if (
            Settings.DeathSoundEffect != (int) DeathSounds.Default &&
            path == "event:/char/madeline/death"
        )
        {
            // The event name is built from the member's name in lower case; for example, setting 1
            // is Oof, which gives event:/AllaVan_DeathSFXPack/sfx_oof.
            return orig.Invoke($"event:/AllaVan_DeathSFXPack/sfx_{Enum.GetName(typeof(DeathSounds), Settings.DeathSoundEffect).ToLower()}", position);
        }
        if (
            // Change for golden berry death sfx
            Settings.GoldenDeathSoundEffect != (int) DeathSounds.Default &&
            path == "event:/new_content/char/madeline/death_golden"
        )
        {
            return orig.Invoke($"event:/AllaVan_DeathSFXPack/sfx_{Enum.GetName(typeof(DeathSounds), Settings.GoldenDeathSoundEffect).ToLower()}", position);
        }

        if (
            ( 
                path == "event:/char/madeline/predeath" &&
                // Disable character 'death in' effect
                !Settings.DeathIn
            ) ||
            (
                path == "event:/char/madeline/revive" &&
                // Disable character 'respawn' effect
                !Settings.Respawn 
            )
        )
        {
            // A disabled sound is replaced by event:/none rather than skipping the call, so a
            // created instance is still returned.
            return orig.Invoke("event:/none", position);
        }

        return orig.Invoke(path, position);
    }
    #endregion

    #region Enums
    /// <summary>
    /// The stored settings are the integer values of these members, so Default must stay 0 and
    /// reordering changes which sound a saved setting picks.
    /// </summary>
    public enum DeathSounds
    {
        Default,
        Oof,
        Pipe,
        Explosion,
        Bell,
        Kirby,
        Yippee,
        Yaaay,
        Laugh,
        Wii,
        Gun,
        ThatsNot,
        HaHaHa,
        Secret,
    }
    #endregion
}
