// Stand-in for AlgorithmGroupCodec.dll, which encrypts and decodes group scripts with the key held
// by a USB licence dongle. No dongle can be had, so it always answers as a machine whose dongle
// holds no password (-1): 003's ArithmGroup then refuses encrypted export and decoding
// ("加密狗中不包含密码").
#define EXPORT extern "C" __attribute__((visibility("default")))

EXPORT int Decode(char*, char*, int) { return -1; }
EXPORT int Encode(char*, char*, int) { return -1; }
