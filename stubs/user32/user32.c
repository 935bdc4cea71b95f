/*
 * Stand-in for Windows user32.dll, built as libuser32.so into bin/ (Mono loads it for
 * DllImport("user32.dll")). It holds only what 005 PrjElvinixKeyTouch calls:
 * GetAsyncKeyState, answered from the X server's keyboard state (XQueryKeymap on $DISPLAY).
 * Each Windows virtual-key code is mapped to X keysyms; the OEM punctuation keys take their
 * US-layout meaning. Build: gcc -shared -fPIC -o bin/libuser32.so user32.c -lX11
 */
#include <X11/Xlib.h>

/* virtual-key code -> X keysym name; a code may be listed more than once */
static const struct { int vk; const char *sym; } s_map[] = {
    {0x08, "BackSpace"}, {0x09, "Tab"}, {0x0D, "Return"}, {0x0D, "KP_Enter"},
    {0x13, "Pause"}, {0x14, "Caps_Lock"}, {0x1B, "Escape"},
    {0x1C, "Henkan_Mode"}, {0x1D, "Muhenkan"}, {0x20, "space"},
    {0x21, "Prior"}, {0x22, "Next"}, {0x23, "End"}, {0x24, "Home"},
    {0x25, "Left"}, {0x26, "Up"}, {0x27, "Right"}, {0x28, "Down"},
    {0x2C, "Print"}, {0x2D, "Insert"}, {0x2E, "Delete"},
    {0x30, "0"}, {0x31, "1"}, {0x32, "2"}, {0x33, "3"}, {0x34, "4"},
    {0x35, "5"}, {0x36, "6"}, {0x37, "7"}, {0x38, "8"}, {0x39, "9"},
    {0x41, "a"}, {0x42, "b"}, {0x43, "c"}, {0x44, "d"}, {0x45, "e"}, {0x46, "f"},
    {0x47, "g"}, {0x48, "h"}, {0x49, "i"}, {0x4A, "j"}, {0x4B, "k"}, {0x4C, "l"},
    {0x4D, "m"}, {0x4E, "n"}, {0x4F, "o"}, {0x50, "p"}, {0x51, "q"}, {0x52, "r"},
    {0x53, "s"}, {0x54, "t"}, {0x55, "u"}, {0x56, "v"}, {0x57, "w"}, {0x58, "x"},
    {0x59, "y"}, {0x5A, "z"},
    {0x60, "KP_0"}, {0x61, "KP_1"}, {0x62, "KP_2"}, {0x63, "KP_3"}, {0x64, "KP_4"},
    {0x65, "KP_5"}, {0x66, "KP_6"}, {0x67, "KP_7"}, {0x68, "KP_8"}, {0x69, "KP_9"},
    {0x6A, "KP_Multiply"}, {0x6B, "KP_Add"}, {0x6D, "KP_Subtract"},
    {0x6E, "KP_Decimal"}, {0x6F, "KP_Divide"},
    {0x70, "F1"}, {0x71, "F2"}, {0x72, "F3"}, {0x73, "F4"}, {0x74, "F5"}, {0x75, "F6"},
    {0x76, "F7"}, {0x77, "F8"}, {0x78, "F9"}, {0x79, "F10"}, {0x7A, "F11"}, {0x7B, "F12"},
    {0x90, "Num_Lock"}, {0x91, "Scroll_Lock"},
    {0xA0, "Shift_L"}, {0xA1, "Shift_R"}, {0xA2, "Control_L"}, {0xA3, "Control_R"},
    {0xA4, "Alt_L"}, {0xA5, "Alt_R"},
    {0xBA, "semicolon"}, {0xBB, "equal"}, {0xBC, "comma"}, {0xBD, "minus"},
    {0xBE, "period"}, {0xBF, "slash"}, {0xC0, "grave"}, {0xDB, "bracketleft"},
    {0xDC, "backslash"}, {0xDD, "bracketright"}, {0xDE, "apostrophe"}, {0xE2, "less"},
    {0xF2, "Hiragana_Katakana"}, {0xF3, "Zenkaku_Hankaku"},
};

static Display *s_display;

/* 0x8000 while the key is down, else 0 */
short GetAsyncKeyState(int vKey)
{
    char keys[32];
    unsigned i;
    if (s_display == NULL && (s_display = XOpenDisplay(NULL)) == NULL)
        return 0;
    XQueryKeymap(s_display, keys);
    for (i = 0; i < sizeof(s_map) / sizeof(s_map[0]); i++)
    {
        KeyCode code;
        if (s_map[i].vk != vKey)
            continue;
        code = XKeysymToKeycode(s_display, XStringToKeysym(s_map[i].sym));
        if (code != 0 && (keys[code / 8] & (1 << (code % 8))))
            return (short)0x8000;
    }
    return 0;
}
