// Stand-in for BGRProcess.dll, the native colour library behind 001's BGRProcess: only
// DIB2GrayExt, the entry 013's HikVision camera calls, with the arguments 001's DllInterface
// declares. The DIB is 24-bit B,G,R; both strides are given.
// nGrayType: 3, 4, 5 take the B, G or R channel; 6, 7, 8 (013's "LCL0" colour space) take how far
// B, G or R stands above the mean of the other two (0 where it does not); any other type gives
// the luminance 0.299 R + 0.587 G + 0.114 B.
#include <algorithm>
#include <cmath>

extern "C" __attribute__((visibility("default")))
void DIB2GrayExt(unsigned char* puchDIB, unsigned char* puchGray, int nWidth, int nStrideDIB, int nStrideGray, int nHeight, int nGrayType)
{
    for (int y = 0; y < nHeight; y++)
    {
        const unsigned char* s = puchDIB + static_cast<long>(y) * nStrideDIB;
        unsigned char* d = puchGray + static_cast<long>(y) * nStrideGray;
        for (int x = 0; x < nWidth; x++, s += 3)
        {
            int value;
            if (nGrayType >= 3 && nGrayType <= 5)
            {
                value = s[nGrayType - 3];
            }
            else if (nGrayType >= 6 && nGrayType <= 8)
            {
                int c = nGrayType - 6;
                value = s[c] - (s[(c + 1) % 3] + s[(c + 2) % 3] + 1) / 2;
            }
            else
            {
                value = static_cast<int>(std::lround(0.299 * s[2] + 0.587 * s[1] + 0.114 * s[0]));
            }
            d[x] = static_cast<unsigned char>(std::min(255, std::max(0, value)));
        }
    }
}
