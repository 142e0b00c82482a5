// Plays Everest's and the game's part: builds the mod's menu with each Name=value chosen as a
// player would, then asks for each other argument as an event path, before and after Unload.
using System.Reflection;
using Celeste;
using Celeste.Mod;
using Celeste.Mod.DeathSFXPack;

var module = new DeathSFXPackModule();
module.LoadSettings();
module.Load();

var settings = module._Settings;
var menu = new TextMenu();
var choices = args.Select(arg => arg.Split('=')).Where(pair => pair.Length == 2).ToDictionary(pair => pair[0], pair => pair[1]);
foreach (var property in settings.GetType().GetProperties())
{
    choices.TryGetValue(property.Name, out string choice);
    if (settings.GetType().GetMethod($"Create{property.Name}Entry") is { } create)
    {
        create.Invoke(settings, [menu, false]);
        var slider = menu[^1];
        if (choice != null)
            slider.Move(int.Parse(choice));
        Console.WriteLine($"{slider.Label}: {slider.Shown}");
    }
    else
    {
        if (choice != null)
            property.SetValue(settings, bool.Parse(choice));
        Console.WriteLine($"{Dialog.Clean(property.GetCustomAttribute<SettingNameAttribute>().Name)}: {((bool) property.GetValue(settings) ? "On" : "Off")}");
        if (property.GetCustomAttribute<SettingSubTextAttribute>() is { } subText)
            Console.WriteLine("  " + Dialog.Clean(subText.Description));
    }
}

PlayAll();
module.Unload();
PlayAll();

void PlayAll()
{
    foreach (string path in args.Where(arg => !arg.Contains('=')))
        Console.WriteLine($"{path} -> {Audio.CreateInstance(path).Path}");
}
