// Stand-in for Gray8Process.dll: areas found in the picture (masks, grown regions, the
// rectangular bright area).
#include "Gray8Process.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cstdlib>
#include <vector>

namespace
{
    // puchMono = 255 on the pixels reached from the seeds (x, y pairs) by flood fill, 0 elsewhere.
    void grow(uchar* puchMono, uchar* puchGray, int nWidth, int nStride, int nHeight, int nDiff, const int* pnSeeds, int nSeedNum, int flags)
    {
        cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
        cv::Mat reached = cv::Mat::zeros(nHeight + 2, nWidth + 2, CV_8UC1);
        for (int i = 0; i < nSeedNum; i++)
        {
            cv::Point seed(pnSeeds[i * 2], pnSeeds[i * 2 + 1]);
            if (seed.x >= 0 && seed.y >= 0 && seed.x < nWidth && seed.y < nHeight && !reached.at<uchar>(seed.y + 1, seed.x + 1))
                cv::floodFill(img, reached, seed, cv::Scalar(), nullptr, cv::Scalar(nDiff), cv::Scalar(nDiff),
                              8 | cv::FLOODFILL_MASK_ONLY | (255 << 8) | flags);
        }
        reached(cv::Rect(1, 1, nWidth, nHeight)).copyTo(g8::wrap(puchMono, nWidth, nStride, nHeight));
    }
}

// Smooth area: grown from the seeds over neighbours differing by at most nSmoothDeg.
G8_API void findSmoothArea(uchar* puchMono, uchar* puchGray, int nWidth, int nStride, int nHeight, int nSmoothDeg, int* pnSeeds, int nSeedNum)
{
    grow(puchMono, puchGray, nWidth, nStride, nHeight, std::abs(nSmoothDeg), pnSeeds, nSeedNum, 0);
}

// Same-bright area: the connected pixels within nErr of their seed's level.
G8_API void findSameBrightArea(uchar* puchMono, uchar* puchGray, int nWidth, int nStride, int nHeight, int nErr, int* pnSeeds, int nSeedNum)
{
    grow(puchMono, puchGray, nWidth, nStride, nHeight, std::abs(nErr), pnSeeds, nSeedNum, cv::FLOODFILL_FIXED_RANGE);
}

// Mask: 0 on background pixels (within pnErrors[i] of a background level pnBackBrightnesses[i]),
// 255 elsewhere, less the 255 areas (8-connected) of fewer than nMinAreaSize pixels.
G8_API void makeMask(uchar* puchGray8, uchar* puchMask8, int nWidth, int nStride, int nHeight, int* pnBackBrightnesses, int* pnErrors,
                     int nBrightnessNum, int nMinAreaSize)
{
    uchar table[256];
    for (int v = 0; v < 256; v++)
    {
        table[v] = 255;
        for (int i = 0; i < nBrightnessNum; i++)
            if (std::abs(v - pnBackBrightnesses[i]) <= pnErrors[i])
                table[v] = 0;
    }
    cv::Mat mask = g8::wrap(puchMask8, nWidth, nStride, nHeight), labels, stats, centroids;
    g8::wrap(puchGray8, nWidth, nStride, nHeight).copyTo(mask);
    g8::applyTable(puchMask8, nWidth, nStride, nHeight, table, nullptr);
    int count = cv::connectedComponentsWithStats(mask, labels, stats, centroids, 8, CV_32S);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            int label = labels.at<int>(y, x);
            if (label > 0 && label < count && stats.at<int>(label, cv::CC_STAT_AREA) < nMinAreaSize)
                mask.at<uchar>(y, x) = 0;
        }
}

// The largest bright area (above the Otsu level, 8-connected) taken as a rectangle: the pixels
// outside its smallest enclosing (turned) rectangle become 0. No bright area: unchanged.
G8_API void RectangularityBrightArea(uchar* puchGray, int nWidth, int nStride, int nHeight)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), labels, stats, centroids;
    long hist[256];
    g8::histogram(puchGray, nWidth, nStride, nHeight, nullptr, hist);
    int count = cv::connectedComponentsWithStats(img > g8::otsu(hist), labels, stats, centroids, 8, CV_32S);
    if (count < 2)
        return;
    int largest = 1;
    for (int i = 2; i < count; i++)
        if (stats.at<int>(i, cv::CC_STAT_AREA) > stats.at<int>(largest, cv::CC_STAT_AREA))
            largest = i;
    std::vector<cv::Point> points;
    cv::findNonZero(labels == largest, points);
    cv::Point2f corners[4];
    cv::minAreaRect(points).points(corners);
    std::vector<cv::Point> quad(corners, corners + 4);
    cv::Mat inside = cv::Mat::zeros(img.size(), CV_8UC1);
    cv::fillConvexPoly(inside, quad, cv::Scalar(255));
    img.setTo(0, inside == 0);
}
