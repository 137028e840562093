// Stand-in for ntdll.dll: the C runtime's memcpy and memset as the C# code imports them
// ([DllImport("ntdll.dll")] ... memcpy(IntPtr dest, IntPtr src, uint size),
// memset(IntPtr dst, int val, uint size)). The sizes are 32-bit, as those declarations pass them.

extern "C" {

__attribute__((visibility("default"))) void* memcpy(void* dest, const void* src, unsigned int size)
{
    unsigned char* d = static_cast<unsigned char*>(dest);
    const unsigned char* s = static_cast<const unsigned char*>(src);
    // memmove semantics: overlapping blocks are copied correctly in either direction.
    if (d < s)
    {
        for (unsigned int i = 0; i < size; i++)
            d[i] = s[i];
    }
    else
    {
        for (unsigned int i = size; i > 0; i--)
            d[i - 1] = s[i - 1];
    }
    return dest;
}

__attribute__((visibility("default"))) void* memset(void* dst, int val, unsigned int size)
{
    unsigned char* d = static_cast<unsigned char*>(dst);
    for (unsigned int i = 0; i < size; i++)
        d[i] = static_cast<unsigned char>(val);
    return dst;
}

}
