// Stand-in for Everest, the mod loader: only what the mod and example call.
namespace Celeste.Mod;

public abstract class EverestModule
{
    public EverestModuleSettings _Settings;
    public abstract Type SettingsType { get; }
    public abstract void Load();
    public abstract void Unload();

    public void LoadSettings() => _Settings = (EverestModuleSettings) Activator.CreateInstance(SettingsType);
}

public abstract class EverestModuleSettings { }

public class SettingNameAttribute(string name) : Attribute
{
    public string Name = name;
}

public class SettingSubTextAttribute(string description) : Attribute
{
    public string Description = description;
}
