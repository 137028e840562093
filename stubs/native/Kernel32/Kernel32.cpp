// Stand-in for Kernel32.dll: RtlMoveMemory as the C# code imports it
// ([DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory")] CopyMemory(IntPtr, IntPtr, int)).
#include <cstring>

extern "C" __attribute__((visibility("default"))) void RtlMoveMemory(void* dest, const void* src, int length)
{
    if (length > 0)
        std::memmove(dest, src, static_cast<size_t>(length));
}
