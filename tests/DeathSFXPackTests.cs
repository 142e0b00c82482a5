/*
 * Tests check that the module's hooks swap Celeste's death-related audio paths according to its
 * static settings, and that its menu sliders and option labels all resolve to dialog lines. Each
 * test builds a fresh module, loading settings before installing hooks, and Dispose unloads it
 * again so hooks don't stack across tests. Settings is static and shared, so tests that expect the
 * game's sounds rely on LoadSettings bringing back defaults that earlier tests changed.
 */
using System.Reflection;
using Celeste;
using Celeste.Mod;
using Celeste.Mod.DeathSFXPack;
using Xunit;
using static Celeste.Mod.DeathSFXPack.DeathSFXPackModule;

// One class, as the module keeps static state: its tests run one at a time.
public class DeathSFXPackTests : IDisposable
{
    const string Death = "event:/char/madeline/death", Golden = "event:/new_content/char/madeline/death_golden";
    const string PreDeath = "event:/char/madeline/predeath", Revive = "event:/char/madeline/revive";
    readonly DeathSFXPackModule module = new();

    public DeathSFXPackTests()
    {
        module.LoadSettings();
        module.Load();
    }

    /// <summary>
    /// UnloadGivesBackTheGameSounds already unloads, so Unload must tolerate being called twice.
    /// </summary>
    public void Dispose() => module.Unload();

    /// <summary>
    /// A null expected means the hooks must leave the path as it came in.
    /// </summary>
    static void Plays(string path, string expected = null) => Assert.Equal(expected ?? path, Audio.CreateInstance(path).Path);

    [Fact]
    public void DeathSoundEffectPlaysThePackSound()
    {
        Settings.DeathSoundEffect = 11;
        Plays(Death, "event:/AllaVan_DeathSFXPack/sfx_thatsnot");
    }

    [Fact]
    public void GoldenDeathSoundEffectIsItsOwn()
    {
        Settings.GoldenDeathSoundEffect = 8;
        Plays(Golden, "event:/AllaVan_DeathSFXPack/sfx_laugh");
        // The golden setting must not touch the ordinary death event.
        Plays(Death);
    }

    [Fact]
    public void DefaultKeepsTheGameSounds()
    {
        Plays(Golden);
        // Only the death event is replaced, so a chosen pack sound leaves unrelated events such as
        // strawberry_get as they are.
        Settings.DeathSoundEffect = 3;
        Plays("event:/game/general/strawberry_get");
    }

    [Fact]
    public void DeathInAndRespawnOffSilenceTheirCues()
    {
        Plays(PreDeath);
        Settings.DeathIn = false;
        Plays(PreDeath, "event:/none");
        Plays(Revive);
        Settings.Respawn = false;
        Plays(Revive, "event:/none");
    }

    [Fact]
    public void UnloadGivesBackTheGameSounds()
    {
        Settings.DeathSoundEffect = 3;
        module.Unload();
        Plays(Death);
    }

    [Fact]
    public void SlidersShowEverySoundAndWriteTheirOwnSetting()
    {
        var menu = new TextMenu();
        Settings.CreateDeathSoundEffectEntry(menu, false);
        Settings.CreateGoldenDeathSoundEffectEntry(menu, false);
        // Entries are appended in creation order, so index 0 is the death slider.
        var (death, golden) = (menu[0], menu[1]);
        Assert.Equal(("Death Sound Effect", "Golden Death Sound Effect"), (death.Label, golden.Label));
        Assert.Equal((0, 13), (death.Min, death.Max));
        // Dialog.Clean wraps a missing key in brackets, so no "[" in any of the 14 values means
        // every sound has a dialog line.
        Assert.All(Enumerable.Range(0, 14), i => Assert.DoesNotContain("[", death.Values(i)));
        death.Move(4);
        golden.Move(5);
        // Each slider writes only its own setting: moving death to 4 shows "Bell" and golden keeps
        // 5.
        Assert.Equal(("Bell", 4, 5), (death.Shown, Settings.DeathSoundEffect, Settings.GoldenDeathSoundEffect));
    }

    [Fact]
    public void OptionLabelsHaveTheirLines()
    {
        foreach (var attribute in typeof(DeathSFXPackModuleSettings).GetProperties().SelectMany(property => property.GetCustomAttributes()))
            Assert.DoesNotContain("[", Dialog.Clean(attribute is SettingNameAttribute name ? name.Name : ((SettingSubTextAttribute) attribute).Description));
    }
}
