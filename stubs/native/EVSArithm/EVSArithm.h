// Stand-in for EVSArithm.dll, the native vision library behind 010 EVSArithmCaller and 012
// ShapeUtility: shared helpers of the stand-in's sources.
#pragma once
#include <opencv2/core.hpp>

#define EVS_API extern "C" __attribute__((visibility("default")))

namespace evs
{
    // An 8-bit image over the caller's memory; rows are stride bytes apart.
    inline cv::Mat wrap(void* data, int width, int stride, int height, int channels = 1)
    {
        return cv::Mat(height, width, CV_8UC(channels), data, static_cast<size_t>(stride));
    }

    // Row length of a DIB or GDI+ row: rounded up to 4 bytes.
    inline int aligned(int bytes) { return (bytes + 3) & ~3; }

    // ROI mask (255 inside, 0 outside) from quadrilaterals packed as x/y int pairs, four points
    // each. bClip: the OK quads clip the image (else the whole image is the ROI and every quad is
    // NG). bFirstDim: the first quad is the single OK quad and all others are NG quads; otherwise
    // the quads alternate OK, NG (each OK quad followed by the NG quad cut out of it).
    cv::Mat roiMask(cv::Size size, const int* points, int pointCount, bool bFirstDim, bool bClip);
}
