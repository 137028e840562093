// Stand-in for Gray16Process.dll, 001's 16-bit gray library (Library/Gray16Process.cs). Mono's
// libgdiplus cannot make 16-bit gray bitmaps, so no 16-bit picture reaches these calls (the wrapper
// refuses first with -2/-3): every entry point is exported as declared and processes nothing; they
// leave their outputs as they are, getAverage gives NaN.
#include <limits>

#define G16_API extern "C" __attribute__((visibility("default")))
typedef unsigned char uchar;

G16_API void getApproximateValue(uchar*, int, int, int, int*, double*, int, int) {}
G16_API void Gray16ToGray8(uchar*, uchar*, int, int, int, int) {}
G16_API void Gray16ToGray8Grid(uchar*, uchar*, int, int, int, int, int, int) {}
G16_API void Gray16ToDIB(uchar*, uchar*, int, int, int) {}
G16_API void Gray16ToGray8Ext(uchar*, uchar*, int, int, int, int, int, int) {}
G16_API void Gray16ToMono(uchar*, uchar*, int, int, int, int, int, int, bool) {}
G16_API void getHistogram(uchar*, int, int, int, int*) {}
G16_API void flip(uchar*, int, int, int, bool) {}
G16_API void rotate(uchar*, int, int, int, int, int, float, bool) {}
G16_API void move(uchar*, int, int, int, int, int) {}
G16_API void mergeGraysWidthPins(uchar*, uchar*, int, int, int, int*, int, int, int) {}
G16_API void subGraysWidthPins(uchar*, uchar*, int, int, int, int*, int, int, bool) {}
G16_API void subGrays(uchar*, uchar*, int, int, int, bool) {}
G16_API void applyMask(uchar*, uchar*, int, int, int, int) {}
G16_API void adjustBrightness(uchar*, int, int, int, int, uchar*, int) {}
G16_API float getAverage(uchar*, int, int, int, int) { return std::numeric_limits<float>::quiet_NaN(); }
G16_API void scaleTwoLinear(uchar*, int, int, int, float, float) {}
G16_API void scaleTwoLinear2(uchar*, int, int, int, uchar*, int, int, int) {}
G16_API void getSub(uchar*, int, int, int, uchar*, int, int, int, int, int) {}
G16_API void getSub2(uchar*, int, int, int, uchar*, int, int, int, int, int, float) {}
G16_API void enlargeGray(uchar*, int, int, int, float) {}
