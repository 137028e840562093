// Stand-in for EVSArithm.dll: gray/DIB conversions and whole-image gray operations.
// "Gray" buffers are unaligned (width bytes a row), "GrayAligned" rows are padded to 4 bytes as in
// GDI+ 8-bit bitmaps, and a DIB is 24-bit BGR with rows padded to 4 bytes.
#include "EVSArithm.h"
#include <opencv2/imgproc.hpp>
#include <cmath>
#include <cstring>

namespace
{
    // Applies a 256-entry lookup table to an unaligned gray buffer in place.
    void applyLut(unsigned char* gray, int width, int height, const unsigned char* table)
    {
        size_t count = static_cast<size_t>(width) * height;
        for (size_t i = 0; i < count; i++)
            gray[i] = table[gray[i]];
    }

    void getChannel(const unsigned char* dib, unsigned char* gray, int width, int height, int channel)
    {
        int dibStride = evs::aligned(width * 3);
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                gray[y * width + x] = dib[y * dibStride + x * 3 + channel];
    }
}

EVS_API void Gray2GrayAligned(const unsigned char* gray, unsigned char* grayAligned, int nWidth, int nHeight)
{
    int stride = evs::aligned(nWidth);
    for (int y = 0; y < nHeight; y++)
    {
        std::memmove(grayAligned + static_cast<size_t>(y) * stride, gray + static_cast<size_t>(y) * nWidth, nWidth);
        std::memset(grayAligned + static_cast<size_t>(y) * stride + nWidth, 0, stride - nWidth);
    }
}

EVS_API void GrayAligned2Gray(const unsigned char* grayAligned, unsigned char* gray, int nWidth, int nHeight)
{
    int stride = evs::aligned(nWidth);
    for (int y = 0; y < nHeight; y++)
        std::memmove(gray + static_cast<size_t>(y) * nWidth, grayAligned + static_cast<size_t>(y) * stride, nWidth);
}

EVS_API void Gray2DIB(const unsigned char* gray, unsigned char* dib, int nWidth, int nHeight)
{
    int dibStride = evs::aligned(nWidth * 3);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            unsigned char g = gray[y * nWidth + x];
            unsigned char* p = dib + static_cast<size_t>(y) * dibStride + x * 3;
            p[0] = p[1] = p[2] = g;
        }
}

EVS_API void DIB2Gray(unsigned char* dib, unsigned char* gray, int nWidth, int nStrideGray, int nHeight)
{
    cv::Mat src = evs::wrap(dib, nWidth, evs::aligned(nWidth * 3), nHeight, 3);
    cv::Mat dst = evs::wrap(gray, nWidth, nStrideGray, nHeight);
    cv::cvtColor(src, dst, cv::COLOR_BGR2GRAY);
}

EVS_API void DIBGetRChannel(const unsigned char* dib, unsigned char* gray, int nWidth, int nHeight)
{
    getChannel(dib, gray, nWidth, nHeight, 2);
}

EVS_API void DIBGetGChannel(const unsigned char* dib, unsigned char* gray, int nWidth, int nHeight)
{
    getChannel(dib, gray, nWidth, nHeight, 1);
}

EVS_API void DIBGetBChannel(const unsigned char* dib, unsigned char* gray, int nWidth, int nHeight)
{
    getChannel(dib, gray, nWidth, nHeight, 0);
}

// Moves the picture right by nOffX and down by nOffY; uncovered pixels become 0.
EVS_API void moveGray(unsigned char* gray, int nWidth, int nStride, int nHeight, int nOffX, int nOffY)
{
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat moved = cv::Mat::zeros(img.size(), CV_8UC1);
    cv::Rect src(0, 0, nWidth, nHeight);
    cv::Rect dst = (src + cv::Point(nOffX, nOffY)) & src;
    if (!dst.empty())
        img(dst - cv::Point(nOffX, nOffY)).copyTo(moved(dst));
    moved.copyTo(img);
}

// Grows bright areas by one pixel (3x3 maximum) nTimes times.
EVS_API void expand(unsigned char* gray, int nWidth, int nHeight, int nTimes)
{
    cv::Mat img = evs::wrap(gray, nWidth, nWidth, nHeight);
    if (nTimes > 0)
        cv::dilate(img, img, cv::Mat(), cv::Point(-1, -1), nTimes, cv::BORDER_REPLICATE);
}

// Shrinks bright areas by one pixel (3x3 minimum) nTimes times.
EVS_API void erode(unsigned char* gray, int nWidth, int nHeight, int nTimes)
{
    cv::Mat img = evs::wrap(gray, nWidth, nWidth, nHeight);
    if (nTimes > 0)
        cv::erode(img, img, cv::Mat(), cv::Point(-1, -1), nTimes, cv::BORDER_REPLICATE);
}

// Binarises with Otsu's threshold: 255 above it, 0 otherwise.
EVS_API void AutoThreshold(unsigned char* gray, int nWidth, int nHeight)
{
    cv::Mat img = evs::wrap(gray, nWidth, nWidth, nHeight);
    cv::threshold(img, img, 0, 255, cv::THRESH_BINARY | cv::THRESH_OTSU);
}

EVS_API void inverseGray(unsigned char* gray, int nWidth, int nHeight)
{
    unsigned char table[256];
    for (int i = 0; i < 256; i++)
        table[i] = static_cast<unsigned char>(255 - i);
    applyLut(gray, nWidth, nHeight, table);
}

// out = 255 * (in / 255) ^ fGamma.
EVS_API void Gamma(unsigned char* gray, int nWidth, int nHeight, float fGamma)
{
    if (!(fGamma > 0))
        return;
    unsigned char table[256];
    for (int i = 0; i < 256; i++)
        table[i] = cv::saturate_cast<unsigned char>(255.0 * std::pow(i / 255.0, fGamma));
    applyLut(gray, nWidth, nHeight, table);
}

// Stretches the gray levels linearly so that the darkest fBlackCut and the brightest fWhiteCut
// fractions of the pixels become 0 and 255.
EVS_API void fitHistogram(unsigned char* gray, int nWidth, int nHeight, float fBlackCut, float fWhiteCut)
{
    size_t count = static_cast<size_t>(nWidth) * nHeight;
    if (count == 0)
        return;
    size_t hist[256] = {};
    for (size_t i = 0; i < count; i++)
        hist[gray[i]]++;
    double blackCount = count * std::max(0.0f, fBlackCut), whiteCount = count * std::max(0.0f, fWhiteCut);
    int low = 0, high = 255;
    for (size_t sum = hist[0]; low < 255 && sum <= blackCount; sum += hist[++low])
        ;
    for (size_t sum = hist[255]; high > 0 && sum <= whiteCount; sum += hist[--high])
        ;
    if (high <= low)
        return;
    unsigned char table[256];
    for (int i = 0; i < 256; i++)
        table[i] = cv::saturate_cast<unsigned char>((i - low) * 255.0 / (high - low));
    applyLut(gray, nWidth, nHeight, table);
}

// Counts the pixels of each gray level inside the ROI into pnHistogram[256].
EVS_API void getHistogram(unsigned char* gray, int nWidth, int nStride, int nHeight,
                          const int* pnROI, int nROIPointCount, bool bFirstDim, bool bClip, int* pnHistogram)
{
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat roi = evs::roiMask(img.size(), pnROI, nROIPointCount, bFirstDim, bClip);
    std::fill(pnHistogram, pnHistogram + 256, 0);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
            if (roi.at<unsigned char>(y, x))
                pnHistogram[img.at<unsigned char>(y, x)]++;
}

// Sets every pixel whose mask pixel is 0 to 0 (over the part both images cover).
EVS_API void applyMask2Bmp(unsigned char* gray, int nWidth, int nStride, int nHeight,
                           const unsigned char* mask, int nWidthMask, int nStrideMask, int nHeightMask)
{
    for (int y = 0; y < std::min(nHeight, nHeightMask); y++)
        for (int x = 0; x < std::min(nWidth, nWidthMask); x++)
            if (mask[static_cast<size_t>(y) * nStrideMask + x] == 0)
                gray[static_cast<size_t>(y) * nStride + x] = 0;
}

// Sets every pixel outside the ROI (see evs::roiMask) to 0.
EVS_API void applyROI2Bmp(unsigned char* gray, int nWidth, int nStride, int nHeight,
                          const int* pnROI, int nROIPointCount, bool bFirstDim, bool bClip)
{
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat roi = evs::roiMask(img.size(), pnROI, nROIPointCount, bFirstDim, bClip);
    img.setTo(0, roi == 0);
}
