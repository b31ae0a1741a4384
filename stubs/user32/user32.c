/* Stand-in for user32.dll's keybd_event (Windows only): hands each key event to the callback the host registers. */
typedef void (*key_event)(unsigned char vk, int up);
static key_event handler;

void user32_set_handler(key_event f) { handler = f; }

void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    if (handler) handler(bVk, (dwFlags & 0x02) != 0); /* KEYEVENTF_KEYUP */
}
