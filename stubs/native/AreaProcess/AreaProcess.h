// Stand-in for AreaProcess.dll, the native library behind 001's Library/AreaProcess: shared
// helpers. Buffers are 8-bit (rows stride bytes apart): a flag image holds areas (nonzero, or one
// value per area), a mask (same stride as the image, null = whole image) limits which pixels change.
#pragma once
#include <opencv2/core.hpp>

#define AP_API extern "C" __attribute__((visibility("default")))

namespace ap
{
    inline cv::Mat wrap(void* data, int width, int stride, int height)
    {
        return cv::Mat(height, width, CV_8UC1, data, static_cast<size_t>(stride));
    }

    inline cv::Mat mask(void* data, int width, int stride, int height)
    {
        return data ? wrap(data, width, stride, height) : cv::Mat(height, width, CV_8UC1, cv::Scalar(255));
    }

    // Whether size is in min..max (max <= 0: no upper limit).
    inline bool inRange(int size, int min, int max)
    {
        return size >= min && (max <= 0 || size <= max);
    }
}
