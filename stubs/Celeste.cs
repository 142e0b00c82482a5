// Stand-in for Celeste, FMOD and MonoMod's On.Celeste hooks: only what the mod and example call.
using Microsoft.Xna.Framework;

namespace Celeste
{
    public class TextMenu : List<TextMenu.Slider>
    {
        public class Slider(string label, Func<int, string> values, int min, int max, int value)
        {
            public string Label = label;
            public Func<int, string> Values = values;
            public int Min = min, Max = max, Index = value;
            private Action<int> onValueChange;

            public string Shown => Values(Index);

            public Slider Change(Action<int> action)
            {
                onValueChange = action;
                return this;
            }

            public void Move(int to) => onValueChange?.Invoke(Index = Math.Clamp(to, Min, Max));
        }
    }

    public static class Dialog
    {
        private static Dictionary<string, string> texts;

        public static string Clean(string key)
        {
            texts ??= File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Dialog/English.txt"))
                .Where(line => line.Contains('=')).Select(line => line.Split('=', 2))
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
            return texts.TryGetValue(key, out string text) ? text : $"[{key}]";
        }
    }

    public static class Audio
    {
        /// <summary>
        /// Unlike Celeste, which creates a real FMOD event, this stub only runs the registered
        /// hooks and returns a record holding the chosen path, so tests can read which event a hook
        /// picked.
        /// </summary>
        public static FMOD.Studio.EventInstance CreateInstance(string path, Vector2? position = null) =>
            On.Celeste.Audio.Chain((p, _) => new(p))(path, position);
    }
}

namespace On.Celeste
{
    public static class Audio
    {
        public delegate FMOD.Studio.EventInstance orig_CreateInstance(string path, Vector2? position);
        public delegate FMOD.Studio.EventInstance hook_CreateInstance(orig_CreateInstance orig, string path, Vector2? position);

        public static event hook_CreateInstance CreateInstance;

        // The last hook added runs outermost, around the game's own part, which creates the event.
        internal static orig_CreateInstance Chain(orig_CreateInstance game) => (CreateInstance?.GetInvocationList() ?? [])
            .Cast<hook_CreateInstance>().Aggregate(game, (next, hook) => (p, pos) => hook(next, p, pos));
    }
}

namespace FMOD.Studio
{
    public record EventInstance(string Path);
}
