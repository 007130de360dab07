// Stand-in for the Hotkeys library's Modifiers enum (no package is served here): the modifier flags
// passed to RegisterHotKey, with their Win32 values.
namespace Hotkeys
{
    public enum Modifiers
    {
        Alt = 1,
        Control = 2,
        Shift = 4
    }
}
