// Stand-in for Gray8Process.dll, the native 8-bit gray library behind 001's Gray8Process: the 63
// entry points its DllInterface declares, with their arguments as declared there (bools marked
// I1 are one byte; Gray2MonoRatio's and Gray2MonoMaxDetail's bool is a 4-byte BOOL).
// Pixels sit at row * stride + column. A mask marks with nonzero the pixels an operation looks at
// and changes (others stay as they are); a null mask means the whole picture. Angles are degrees,
// turning +x towards +y (clockwise on screen). Cut ratios and weights are fractions (0..1).
#pragma once
#include <opencv2/core.hpp>

#define G8_API extern "C" __attribute__((visibility("default")))

typedef unsigned char uchar;

namespace g8
{
    inline cv::Mat wrap(void* data, int width, int stride, int height, int type = CV_8UC1)
    {
        return cv::Mat(height, width, type, data, static_cast<size_t>(stride));
    }

    // 255 where the mask lets a pixel in, 0 elsewhere (a new image).
    cv::Mat maskOf(const uchar* mask, int width, int stride, int height);

    // Applies a 256-entry table to the pixels inside the mask, in place.
    void applyTable(uchar* gray, int width, int stride, int height, const uchar* table, const uchar* mask);

    // The histogram of the pixels inside the mask; returns their count.
    long histogram(const uchar* gray, int width, int stride, int height, const uchar* mask, long* hist);

    // The levels below which the darkest fBlackCut and above which the brightest fWhiteCut share
    // of the pixels lie.
    void histogramEnds(const long* hist, long count, float fBlackCut, float fWhiteCut, int& start, int& end);

    // Otsu's threshold: levels <= it are the dark class.
    int otsu(const long* hist);

    uchar clamp8(double v);
}
