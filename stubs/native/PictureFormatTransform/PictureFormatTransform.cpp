// Stand-in for PictureFormatTransform.dll, the native pixel-format library behind 016
// PictureFormatTransformCaller: the 26 entry points its DllInterface declares, with their
// arguments as declared there (bools are one byte).
// Buffers: "Gray" rows are width bytes, "aligned" gray and DIB rows are padded to 4 bytes as in
// GDI+ bitmaps (a DIB is 24-bit BGR, top row first); where a stride is passed, it is used.
// YUV is BT.601 full range. Gray10/12 samples sit in the low bits of 16-bit words; Gray16 uses
// all 16.
// BayerType (BGGR 0, RGGB 1, GRBG 2, GBRG 3) names the 2x2 cell of the mosaic turned by 180
// degrees, as 013 names its cameras' patterns (BayerRG8 -> BGGR, BayerGR8 -> GBRG): BGGR means R
// at the top-left pixel and B at the pixel diagonally below it.
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <cstring>

#define PFT_API extern "C" __attribute__((visibility("default")))

typedef unsigned char uchar;

namespace
{
    int aligned(int bytes) { return (bytes + 3) & ~3; }

    cv::Mat wrap(void* data, int width, int stride, int height, int type)
    {
        return cv::Mat(height, width, type, data, static_cast<size_t>(stride));
    }

    uchar clamp8(double v) { return static_cast<uchar>(std::min(255.0, std::max(0.0, std::round(v)))); }

    void yuvToBgr(int y, int u, int v, uchar* bgr)
    {
        bgr[0] = clamp8(y + 1.772 * (u - 128));
        bgr[1] = clamp8(y - 0.344136 * (u - 128) - 0.714136 * (v - 128));
        bgr[2] = clamp8(y + 1.402 * (v - 128));
    }

    // Byte offsets of Y0, U, Y1, V in a 4-byte YUV422 group, by YUV422_Type (YUYV, YVYU, VYUY, UYVY).
    const int yuv422Offsets[4][4] = { { 0, 1, 2, 3 }, { 0, 3, 2, 1 }, { 1, 2, 3, 0 }, { 1, 0, 3, 2 } };

    // OpenCV demosaicing code for a mosaic whose top-left cell is the turned-around cell that
    // the BayerType names (OpenCV names a pattern by the 2nd and 3rd pixel of its 2nd row).
    int demosaicCode(int type)
    {
        switch (type)
        {
        case 0: return cv::COLOR_BayerBG2BGR; // top-left R G / G B
        case 1: return cv::COLOR_BayerRG2BGR; // top-left B G / G R
        case 2: return cv::COLOR_BayerGR2BGR; // top-left G B / R G
        default: return cv::COLOR_BayerGB2BGR; // top-left G R / B G
        }
    }

    cv::Mat demosaic(int type, uchar* raw, int stride, int width, int height)
    {
        cv::Mat bgr;
        cv::cvtColor(wrap(raw, width, stride, height, CV_8UC1), bgr, demosaicCode(type));
        return bgr;
    }

    // 256-entry table for out = 255 * (in / 255) ^ (1 / gamma) after a gain; gamma <= 0 is 1.
    cv::Mat gammaTable(float gamma, float gain = 1.0f)
    {
        cv::Mat table(1, 256, CV_8U);
        double g = gamma > 0 ? gamma : 1.0;
        for (int i = 0; i < 256; i++)
            table.at<uchar>(i) = clamp8(255.0 * std::pow(std::min(1.0, i * gain / 255.0), 1.0 / g));
        return table;
    }

    void toGray(const cv::Mat& bgr, uchar* gray, int grayStride)
    {
        cv::Mat dst = wrap(gray, bgr.cols, grayStride, bgr.rows, CV_8UC1);
        cv::cvtColor(bgr, dst, cv::COLOR_BGR2GRAY);
    }

    void flip(void* data, int width, int stride, int height, int type, bool flipH, bool flipV)
    {
        if (!flipH && !flipV)
            return;
        cv::Mat image = wrap(data, width, stride, height, type);
        cv::Mat copy = image.clone();
        cv::flip(copy, image, flipH && flipV ? -1 : flipH ? 1 : 0);
    }

    void gray16To8(const uchar* src, uchar* dst, int stride16, int stride8, int width, int height, int shift)
    {
        for (int y = 0; y < height; y++)
        {
            const uint16_t* s = reinterpret_cast<const uint16_t*>(src + static_cast<size_t>(y) * stride16);
            uchar* d = dst + static_cast<size_t>(y) * stride8;
            for (int x = 0; x < width; x++)
                d[x] = static_cast<uchar>(std::min(255, s[x] >> shift));
        }
    }

    void grayTo16(uchar* data, int stride, int width, int height, int bits)
    {
        int max = (1 << bits) - 1;
        for (int y = 0; y < height; y++)
        {
            uint16_t* p = reinterpret_cast<uint16_t*>(data + static_cast<size_t>(y) * stride);
            for (int x = 0; x < width; x++)
                p[x] = static_cast<uint16_t>(std::min<int>(p[x], max) << (16 - bits));
        }
    }

    template <typename T>
    int average(const uchar* data, int width, int stride, int height)
    {
        if (width <= 0 || height <= 0)
            return 0;
        double sum = 0;
        for (int y = 0; y < height; y++)
        {
            const T* p = reinterpret_cast<const T*>(data + static_cast<size_t>(y) * stride);
            for (int x = 0; x < width; x++)
                sum += p[x];
        }
        return static_cast<int>(std::lround(sum / (static_cast<double>(width) * height)));
    }
}

/*************************************** YUV ***************************************/

PFT_API void YUV422Packed_To_DIB(int nType, uchar* puchYUV, uchar* puchDIB, int nWidth, int nHeight)
{
    const int* o = yuv422Offsets[nType & 3];
    int dibStride = aligned(nWidth * 3);
    for (int y = 0; y < nHeight; y++)
    {
        const uchar* s = puchYUV + static_cast<size_t>(y) * nWidth * 2;
        uchar* d = puchDIB + static_cast<size_t>(y) * dibStride;
        for (int x = 0; x < nWidth; x++)
        {
            const uchar* group = s + (x / 2) * 4;
            yuvToBgr(group[x % 2 == 0 ? o[0] : o[2]], group[o[1]], group[o[3]], d + x * 3);
        }
    }
}

PFT_API void YUV422Packed_To_Gray8(bool bGrayAligned, int nType, uchar* puchYUV, uchar* puchGray, int nWidth, int nHeight)
{
    const int* o = yuv422Offsets[nType & 3];
    int grayStride = bGrayAligned ? aligned(nWidth) : nWidth;
    for (int y = 0; y < nHeight; y++)
    {
        const uchar* s = puchYUV + static_cast<size_t>(y) * nWidth * 2;
        for (int x = 0; x < nWidth; x++)
            puchGray[static_cast<size_t>(y) * grayStride + x] = s[(x / 2) * 4 + (x % 2 == 0 ? o[0] : o[2])];
    }
}

// YUV420 semi-planar: a Y plane of width x height, then one plane of interleaved U/V (type UV 0)
// or V/U (type VU 1) pairs, one pair per 2x2 pixels.
PFT_API void YUV420SP_To_DIB(int nType, uchar* puchYUV, uchar* puchDIB, int nWidth, int nHeight)
{
    const uchar* chroma = puchYUV + static_cast<size_t>(nWidth) * nHeight;
    int dibStride = aligned(nWidth * 3);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            const uchar* pair = chroma + static_cast<size_t>(y / 2) * nWidth + (x / 2) * 2;
            int u = nType == 0 ? pair[0] : pair[1];
            int v = nType == 0 ? pair[1] : pair[0];
            yuvToBgr(puchYUV[static_cast<size_t>(y) * nWidth + x], u, v, puchDIB + static_cast<size_t>(y) * dibStride + x * 3);
        }
}

PFT_API void YUV420SP_To_Gray8(bool bGrayAligned, int nType, uchar* puchYUV, uchar* puchGray, int nWidth, int nHeight)
{
    int grayStride = bGrayAligned ? aligned(nWidth) : nWidth;
    for (int y = 0; y < nHeight; y++)
        std::memcpy(puchGray + static_cast<size_t>(y) * grayStride, puchYUV + static_cast<size_t>(y) * nWidth, nWidth);
}

/*************************************** Gray / DIB ***************************************/

PFT_API void DIB_To_Gray8(bool bGrayAligned, uchar* puchDIB, uchar* puchGray, int nWidth, int nHeight)
{
    toGray(wrap(puchDIB, nWidth, aligned(nWidth * 3), nHeight, CV_8UC3), puchGray, bGrayAligned ? aligned(nWidth) : nWidth);
}

PFT_API void Gray8_To_DIB(bool bGrayAligned, uchar* puchGray, uchar* puchDIB, int nWidth, int nHeight)
{
    cv::Mat dib = wrap(puchDIB, nWidth, aligned(nWidth * 3), nHeight, CV_8UC3);
    cv::cvtColor(wrap(puchGray, nWidth, bGrayAligned ? aligned(nWidth) : nWidth, nHeight, CV_8UC1), dib, cv::COLOR_GRAY2BGR);
}

PFT_API void Gray8_To_Gray8Aligned(uchar* puchGray, uchar* puchGrayAligned, int nWidth, int nHeight)
{
    int stride = aligned(nWidth);
    for (int y = 0; y < nHeight; y++)
    {
        std::memmove(puchGrayAligned + static_cast<size_t>(y) * stride, puchGray + static_cast<size_t>(y) * nWidth, nWidth);
        std::memset(puchGrayAligned + static_cast<size_t>(y) * stride + nWidth, 0, stride - nWidth);
    }
}

PFT_API void Gray8Aligned_To_Gray8(uchar* puchGrayAligned, uchar* puchGray, int nWidth, int nHeight)
{
    int stride = aligned(nWidth);
    for (int y = 0; y < nHeight; y++)
        std::memmove(puchGray + static_cast<size_t>(y) * nWidth, puchGrayAligned + static_cast<size_t>(y) * stride, nWidth);
}

PFT_API void Exg_RB(uchar* puchDIB, int nWidth, int nHeight)
{
    int stride = aligned(nWidth * 3);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
            std::swap(puchDIB[static_cast<size_t>(y) * stride + x * 3], puchDIB[static_cast<size_t>(y) * stride + x * 3 + 2]);
}

/*************************************** Bayer ***************************************/

PFT_API void BayerToGray(int nType, uchar* puchRAW, int nBytesPerLine, uchar* puchGray, int nBytesPerLineGray, int nWidth, int nHeight, float fGamma)
{
    toGray(demosaic(nType, puchRAW, nBytesPerLine, nWidth, nHeight), puchGray, nBytesPerLineGray);
    cv::Mat gray = wrap(puchGray, nWidth, nBytesPerLineGray, nHeight, CV_8UC1);
    cv::LUT(gray, gammaTable(fGamma), gray);
}

// The chosen channels added (saturating) or, with bAddOrAvg, averaged; none chosen is all three.
PFT_API void BayerToGrayExt(int nType, uchar* puchRAW, int nBytesPerLine, uchar* puchGray, int nBytesPerLineGray, int nWidth, int nHeight,
                            bool bUseR, bool bUseG, bool bUseB, bool bAddOrAvg)
{
    if (!bUseR && !bUseG && !bUseB)
        bUseR = bUseG = bUseB = true;
    int count = bUseR + bUseG + bUseB;
    cv::Mat bgr = demosaic(nType, puchRAW, nBytesPerLine, nWidth, nHeight);
    for (int y = 0; y < nHeight; y++)
    {
        const uchar* s = bgr.ptr<uchar>(y);
        uchar* d = puchGray + static_cast<size_t>(y) * nBytesPerLineGray;
        for (int x = 0; x < nWidth; x++)
        {
            int sum = (bUseB ? s[x * 3] : 0) + (bUseG ? s[x * 3 + 1] : 0) + (bUseR ? s[x * 3 + 2] : 0);
            d[x] = static_cast<uchar>(bAddOrAvg ? (sum + count / 2) / count : std::min(255, sum));
        }
    }
}

// Demosaiced, white-balanced (gains) and gamma-corrected per channel; written B,G,R (a DIB) or,
// with bRGB, R,G,B.
PFT_API void BayerToColor24(int nType, bool bRGB, uchar* puchRAW, int nBytesPerLine, uchar* puchDIB, int nBytesPerLineDIB, int nWidth, int nHeight,
                            float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB)
{
    cv::Mat bgr = demosaic(nType, puchRAW, nBytesPerLine, nWidth, nHeight);
    std::vector<cv::Mat> channels;
    cv::split(bgr, channels);
    cv::LUT(channels[0], gammaTable(fGammaB, fWBB), channels[0]);
    cv::LUT(channels[1], gammaTable(fGammaG, fWBG), channels[1]);
    cv::LUT(channels[2], gammaTable(fGammaR, fWBR), channels[2]);
    if (bRGB)
        std::swap(channels[0], channels[2]);
    cv::Mat dst = wrap(puchDIB, nWidth, nBytesPerLineDIB, nHeight, CV_8UC3);
    cv::merge(channels, dst);
}

/*************************************** Flip ***************************************/

PFT_API void FlipGray8(uchar* puchGray, int nWidth, int nStride, int nHeight, bool bFlipH, bool bFlipV)
{
    flip(puchGray, nWidth, nStride, nHeight, CV_8UC1, bFlipH, bFlipV);
}

PFT_API void FlipGray16(uchar* puchGray, int nWidth, int nStride, int nHeight, bool bFlipH, bool bFlipV)
{
    flip(puchGray, nWidth, nStride, nHeight, CV_16UC1, bFlipH, bFlipV);
}

PFT_API void FlipDIB(uchar* puchDIB, int nWidth, int nStride, int nHeight, bool bFlipH, bool bFlipV)
{
    flip(puchDIB, nWidth, nStride, nHeight, CV_8UC3, bFlipH, bFlipV);
}

/*************************************** Gray 10/12/16 ***************************************/

PFT_API void Gray10_To_Gray8(uchar* puchGray16, uchar* puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
{
    gray16To8(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight, 2);
}

PFT_API void Gray12_To_Gray8(uchar* puchGray16, uchar* puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
{
    gray16To8(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight, 4);
}

PFT_API void Gray16_To_Gray8(uchar* puchGray16, uchar* puchGray8, int nBytesPerLineGray16, int nBytesPerLineGray8, int nWidth, int nHeight)
{
    gray16To8(puchGray16, puchGray8, nBytesPerLineGray16, nBytesPerLineGray8, nWidth, nHeight, 8);
}

// Stretches the 16-bit range between the darkest fBlackCut and the brightest fWhiteCut share of
// the pixels (fractions, 0.01 = 1 %) onto 0..255.
PFT_API void Gray16ToGray8Histogram(uchar* puchGray16, uchar* puchGray8, int nStride16, int nStride8, int nWidth, int nHeight, float fBlackCut, float fWhiteCut)
{
    std::vector<size_t> histogram(65536, 0);
    for (int y = 0; y < nHeight; y++)
    {
        const uint16_t* s = reinterpret_cast<const uint16_t*>(puchGray16 + static_cast<size_t>(y) * nStride16);
        for (int x = 0; x < nWidth; x++)
            histogram[s[x]]++;
    }
    double total = static_cast<double>(nWidth) * nHeight;
    int low = 0, high = 65535;
    double sum = 0;
    while (low < 65535 && (sum += histogram[low]) <= fBlackCut * total)
        low++;
    sum = 0;
    while (high > low && (sum += histogram[high]) <= fWhiteCut * total)
        high--;
    double scale = high > low ? 255.0 / (high - low) : 0.0;
    for (int y = 0; y < nHeight; y++)
    {
        const uint16_t* s = reinterpret_cast<const uint16_t*>(puchGray16 + static_cast<size_t>(y) * nStride16);
        uchar* d = puchGray8 + static_cast<size_t>(y) * nStride8;
        for (int x = 0; x < nWidth; x++)
            d[x] = high > low ? clamp8((s[x] - low) * scale) : (s[x] >= high ? 255 : 0);
    }
}

PFT_API void Gray10_To_Gray16(uchar* puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight)
{
    grayTo16(puchGray16, nBytesPerLineGray16, nWidth, nHeight, 10);
}

PFT_API void Gray12_To_Gray16(uchar* puchGray16, int nBytesPerLineGray16, int nWidth, int nHeight)
{
    grayTo16(puchGray16, nBytesPerLineGray16, nWidth, nHeight, 12);
}

/*************************************** Channels ***************************************/

// nBGR: 0 blue, 1 green, 2 red.
PFT_API void getChannel(uchar* puchDIB, uchar* puchChannelGray, int nWidth, int nHeight, int nStrideDIB, int nStrideGray, int nBGR)
{
    cv::Mat gray = wrap(puchChannelGray, nWidth, nStrideGray, nHeight, CV_8UC1);
    cv::extractChannel(wrap(puchDIB, nWidth, nStrideDIB, nHeight, CV_8UC3), gray, std::min(2, std::max(0, nBGR)));
}

PFT_API void fromChannel(uchar* puchDIB, uchar* puchChannelB, uchar* puchChannelG, uchar* puchChannelR, int nWidth, int nHeight, int nStrideDIB, int nStrideGray)
{
    std::vector<cv::Mat> channels = { wrap(puchChannelB, nWidth, nStrideGray, nHeight, CV_8UC1),
                                      wrap(puchChannelG, nWidth, nStrideGray, nHeight, CV_8UC1),
                                      wrap(puchChannelR, nWidth, nStrideGray, nHeight, CV_8UC1) };
    cv::Mat dib = wrap(puchDIB, nWidth, nStrideDIB, nHeight, CV_8UC3);
    cv::merge(channels, dib);
}

/*************************************** Gray statistics ***************************************/

PFT_API void hightenGray16(uchar* puchGray16, int nWidth, int nStride, int nHeight, float Ratio)
{
    for (int y = 0; y < nHeight; y++)
    {
        uint16_t* p = reinterpret_cast<uint16_t*>(puchGray16 + static_cast<size_t>(y) * nStride);
        for (int x = 0; x < nWidth; x++)
            p[x] = static_cast<uint16_t>(std::min(65535.0, std::max(0.0, std::round(p[x] * static_cast<double>(Ratio)))));
    }
}

PFT_API int AverageGray16(uchar* puchGray16, int nWidth, int nStride, int nHeight)
{
    return average<uint16_t>(puchGray16, nWidth, nStride, nHeight);
}

PFT_API int AverageGray8(uchar* puchGray8, int nWidth, int nStride, int nHeight)
{
    return average<uchar>(puchGray8, nWidth, nStride, nHeight);
}
