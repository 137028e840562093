// Stand-in for Gray8Process.dll: point operations (each pixel's new level from its old one),
// thresholds and histograms.
#include "Gray8Process.h"
#include <algorithm>
#include <cmath>

namespace
{
    typedef uchar Table[256];

    void binaryTable(Table table, int lowMax, bool inverse)
    {
        for (int i = 0; i < 256; i++)
            table[i] = (i > lowMax) != inverse ? 255 : 0;
    }

    // Levels start..end stretched linearly onto 0..255.
    void stretchTable(Table table, int start, int end)
    {
        for (int i = 0; i < 256; i++)
            table[i] = end > start ? g8::clamp8(255.0 * (i - start) / (end - start)) : (i > start ? 255 : 0);
    }
}

// Pixels from nStartThreshold to nEndThreshold become 255, the others 0 (the other way round with
// bInverse).
G8_API void Gray2Mono(uchar* puchGray, int nWidth, int nStride, int nHeight, int nStartThreshold, int nEndThreshold, bool bInverse, uchar* puchMask)
{
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = (i >= nStartThreshold && i <= nEndThreshold) != bInverse ? 255 : 0;
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// The darkest fBlackRatio share of the pixels becomes 0, the rest 255 (reversed with bInverse).
G8_API void Gray2MonoRatio(uchar* puchGray, int nWidth, int nStride, int nHeight, float fBlackRatio, int bInverse, uchar* puchMask)
{
    long hist[256];
    long count = g8::histogram(puchGray, nWidth, nStride, nHeight, puchMask, hist);
    int level = -1;
    for (long sum = 0; level < 255 && sum + hist[level + 1] <= fBlackRatio * count; level++)
        sum += hist[level + 1];
    Table table;
    binaryTable(table, level, bInverse != 0);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// Binarises at the level that the most pairs of neighbouring pixels (right and below) lie on
// both sides of, so that the result shows the most edges: darker side 0, brighter 255.
G8_API void Gray2MonoMaxDetail(uchar* puchGray, int nWidth, int nStride, int nHeight, int bInverse, uchar* puchMask)
{
    long steps[257] = { 0 };
    auto pair = [&](size_t a, size_t b)
    {
        if (puchMask != nullptr && (!puchMask[a] || !puchMask[b]))
            return;
        int lo = std::min(puchGray[a], puchGray[b]), hi = std::max(puchGray[a], puchGray[b]);
        steps[lo]++;
        steps[hi]--;
    };
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            size_t i = static_cast<size_t>(y) * nStride + x;
            if (x + 1 < nWidth)
                pair(i, i + 1);
            if (y + 1 < nHeight)
                pair(i, i + nStride);
        }
    long run = 0, best = -1;
    int level = 0;
    for (int t = 0; t < 256; t++)
    {
        run += steps[t];
        if (run > best)
        {
            best = run;
            level = t;
        }
    }
    Table table;
    binaryTable(table, level, bInverse != 0);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

G8_API void getHistogram(uchar* puchGray, int nWidth, int nStride, int nHeight, int* pnHistogram256)
{
    long hist[256];
    g8::histogram(puchGray, nWidth, nStride, nHeight, nullptr, hist);
    std::copy(hist, hist + 256, pnHistogram256);
}

// The levels that cut off the darkest fBlackCut and the brightest fWhiteCut share of the pixels.
G8_API void getHistogramEnds(uchar* puchGray, int nWidth, int nStride, int nHeight, float fBlackCut, float fWhiteCut,
                             int* pnStartBrightness, int* pnEndBrightness, uchar* puchMask)
{
    long hist[256];
    long count = g8::histogram(puchGray, nWidth, nStride, nHeight, puchMask, hist);
    g8::histogramEnds(hist, count, fBlackCut, fWhiteCut, *pnStartBrightness, *pnEndBrightness);
}

// Stretches the levels between the histogram ends (getHistogramEnds) onto 0..255.
G8_API void fitHistogram(uchar* puchGray, int nWidth, int nStride, int nHeight, float fBlackCut, float fWhiteCut, uchar* puchMask)
{
    int start, end;
    getHistogramEnds(puchGray, nWidth, nStride, nHeight, fBlackCut, fWhiteCut, &start, &end, puchMask);
    Table table;
    stretchTable(table, start, end);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// As fitHistogram, with the ends taken inside the mask and the whole picture stretched.
G8_API void fitHistogramFromArea(uchar* puchGray, uchar* puchMask, int nWidth, int nStride, int nHeight, float fBlackCut, float fWhiteCut)
{
    int start, end;
    getHistogramEnds(puchGray, nWidth, nStride, nHeight, fBlackCut, fWhiteCut, &start, &end, puchMask);
    Table table;
    stretchTable(table, start, end);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, nullptr);
}

// Levels up to nStartBrightness become 0, from nEndBrightness 255, and between them
// 255 * t ^ fGamma with t running from 0 to 1.
G8_API void gammaEx(uchar* puchGray, int nWidth, int nStride, int nHeight, int nStartBrightness, int nEndBrightness, float fGamma, uchar* puchMask)
{
    Table table;
    for (int i = 0; i < 256; i++)
    {
        double t = nEndBrightness > nStartBrightness ? (i - nStartBrightness) / static_cast<double>(nEndBrightness - nStartBrightness)
                                                     : (i > nStartBrightness ? 1 : 0);
        table[i] = g8::clamp8(255.0 * std::pow(std::min(1.0, std::max(0.0, t)), fGamma));
    }
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// out = 255 * (in / 255) ^ fGamma. (Exported as "gamma", a name math.h already declares.)
G8_API void gammaEntry(uchar* puchGray, int nWidth, int nStride, int nHeight, float fGamma, uchar* puchMask) __asm__("gamma");
G8_API void gammaEntry(uchar* puchGray, int nWidth, int nStride, int nHeight, float fGamma, uchar* puchMask)
{
    gammaEx(puchGray, nWidth, nStride, nHeight, 0, 255, fGamma, puchMask);
}

// The gamma curve from both ends: each half of the range (to and from 127.5) is bent by fGamma
// towards its own end, so fGamma > 1 raises the contrast around the middle level.
G8_API void bigamma(uchar* puchGray, int nWidth, int nStride, int nHeight, float fGamma, uchar* puchMask)
{
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = g8::clamp8(i < 128 ? 127.5 * std::pow(i / 127.5, fGamma) : 255 - 127.5 * std::pow((255 - i) / 127.5, fGamma));
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

G8_API void adjustBrightness(uchar* puchGray, int nWidth, int nStride, int nHeight, int nOffset, uchar* puchMask)
{
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = g8::clamp8(i + nOffset);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

G8_API void inverse(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchMask)
{
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = static_cast<uchar>(255 - i);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// Differences from the mean level (inside the mask) multiplied by fRatio.
G8_API void adjustContrast(uchar* puchGray, int nWidth, int nStride, int nHeight, float fRatio, uchar* puchMask)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    double mean = cv::mean(img, g8::maskOf(puchMask, nWidth, nStride, nHeight))[0];
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = g8::clamp8(mean + (i - mean) * fRatio);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// The band nStart..nEnd is widened by fRatio around its middle (clipped to 0..255); the levels
// below and above it are squeezed linearly into what is left, so 0 and 255 stay.
G8_API void adjustContrastExt(uchar* puchGray, int nWidth, int nStride, int nHeight, float fRatio, int nStart, int nEnd, uchar* puchMask)
{
    nStart = std::max(0, std::min(255, nStart));
    nEnd = std::max(nStart, std::min(255, nEnd));
    double mid = (nStart + nEnd) / 2.0;
    double lo = std::max(0.0, mid - (mid - nStart) * fRatio), hi = std::min(255.0, mid + (nEnd - mid) * fRatio);
    Table table;
    for (int i = 0; i < 256; i++)
    {
        double v;
        if (i < nStart)
            v = i * lo / nStart;
        else if (i > nEnd)
            v = 255 - (255 - i) * (255 - hi) / (255 - nEnd);
        else
            v = nEnd > nStart ? lo + (i - nStart) * (hi - lo) / (nEnd - nStart) : mid;
        table[i] = g8::clamp8(v);
    }
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, puchMask);
}

// Levels below the darkest fBlackCut share are raised to the level at that share.
G8_API void bottomGray(uchar* puchGray8, int nWidth, int nStride, int nHeight, float fBlackCut)
{
    long hist[256];
    int start, end;
    g8::histogramEnds(hist, g8::histogram(puchGray8, nWidth, nStride, nHeight, nullptr, hist), fBlackCut, 0, start, end);
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = static_cast<uchar>(std::max(i, start));
    g8::applyTable(puchGray8, nWidth, nStride, nHeight, table, nullptr);
}

// Levels above the brightest fWhiteCut share are lowered to the level at that share.
G8_API void topGray(uchar* puchGray8, int nWidth, int nStride, int nHeight, float fWhiteCut)
{
    long hist[256];
    int start, end;
    g8::histogramEnds(hist, g8::histogram(puchGray8, nWidth, nStride, nHeight, nullptr, hist), 0, fWhiteCut, start, end);
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = static_cast<uchar>(std::min(i, end));
    g8::applyTable(puchGray8, nWidth, nStride, nHeight, table, nullptr);
}

// bWhite: levels from nThresh up become 255 (white parts made full white); otherwise levels up
// to nThresh become 0.
G8_API void correctBrightness(uchar* puchGray, int nWidth, int nStride, int nHeight, int nThresh, bool bWhite)
{
    Table table;
    for (int i = 0; i < 256; i++)
        table[i] = bWhite ? (i >= nThresh ? 255 : i) : (i <= nThresh ? 0 : i);
    g8::applyTable(puchGray, nWidth, nStride, nHeight, table, nullptr);
}

// Pixels whose mono mask pixel is 0 become 0.
G8_API void applyMask(uchar* puchGray, uchar* puchMono, int nWidth, int nStride, int nHeight)
{
    g8::wrap(puchGray, nWidth, nStride, nHeight).setTo(0, g8::wrap(puchMono, nWidth, nStride, nHeight) == 0);
}

// puchDst = puchSrc1 - puchSrc2 (negative to 0), or |puchSrc1 - puchSrc2| with bABS.
G8_API void subtract(uchar* puchDst, uchar* puchSrc1, uchar* puchSrc2, int nWidth, int nStride, int nHeight, bool bABS, uchar* puchMask)
{
    cv::Mat a = g8::wrap(puchSrc1, nWidth, nStride, nHeight), b = g8::wrap(puchSrc2, nWidth, nStride, nHeight), diff;
    if (bABS)
        cv::absdiff(a, b, diff);
    else
        cv::subtract(a, b, diff);
    diff.copyTo(g8::wrap(puchDst, nWidth, nStride, nHeight), g8::maskOf(puchMask, nWidth, nStride, nHeight));
}

G8_API int getOSTU(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchMask)
{
    long hist[256];
    g8::histogram(puchGray, nWidth, nStride, nHeight, puchMask, hist);
    return g8::otsu(hist);
}

// The mean level inside the mask, rounded (0 for an empty mask).
G8_API int getAverageBrightness(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchMask)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    return static_cast<int>(std::lround(cv::mean(img, g8::maskOf(puchMask, nWidth, nStride, nHeight))[0]));
}
