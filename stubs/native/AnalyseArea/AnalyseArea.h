// Stand-in for AnalyseArea.dll, the native library behind 004's AnalyseArea.Environment: shared
// helpers. Every entry point works on 8-bit gray buffers (rows stride bytes apart) and is exported
// as Environment.cs declares it (Cdecl). Coordinates are pixel centres: pixel (x, y) is at (x, y).
// Angles are in degrees from the +x axis towards +y (clockwise as the image is shown).
#pragma once
#include <opencv2/core.hpp>

#define AA_API extern "C" __attribute__((visibility("default")))

namespace aa
{
    // An 8-bit gray image over the caller's memory.
    inline cv::Mat wrap(void* data, int width, int stride, int height)
    {
        return cv::Mat(height, width, CV_8UC1, data, static_cast<size_t>(stride));
    }

    // Gray level of the white back: the median of the brighter class of an Otsu split.
    int backLevel(const cv::Mat& gray);

    // Material mask (255) of the pixels darker than the white back by more than brightErr; the
    // "bright error" / "material max bright" parameters of the white-back functions.
    cv::Mat material(const cv::Mat& gray, int brightErr);

    // Back-light (flat-field) correction in place: gray * mean(back) / back.
    void flatField(cv::Mat& gray, const cv::Mat& back);

    // Fills holes of the mask (back regions not touching the border) of at most maxSize pixels.
    void fillHoles(cv::Mat& mask, int maxSize);

    // Opening with a 3x3 square, times times: removes specks and bridges, keeps the size of parts.
    void openTimes(cv::Mat& mask, int times);

    // dst (its own size) = the rotated rectangle of src centred at (cx, cy) whose x axis runs at
    // angle degrees; parts outside src get backVal.
    void rotatedCrop(const cv::Mat& src, cv::Mat& dst, float cx, float cy, float angle, int backVal);

    // Normalised correlation of two images of one size (-1 .. 1; 0 if either is flat).
    double correlation(const cv::Mat& a, const cv::Mat& b);

    // Mask of the last makeMask call, used by getWorkpiecePosition when sizes match.
    void setLastMask(const cv::Mat& mask);
    cv::Mat lastMask(cv::Size size);
}
