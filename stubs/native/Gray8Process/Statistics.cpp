// Stand-in for Gray8Process.dll: measurements (barycentres, brightnesses of boxes, projections,
// clarity, the most detailed area).
#include "Gray8Process.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    // The rectangle x, y, w, h of pnRect clipped to the picture.
    cv::Rect box(const int* pnRect, int nWidth, int nHeight)
    {
        return cv::Rect(pnRect[0], pnRect[1], pnRect[2], pnRect[3]) & cv::Rect(0, 0, nWidth, nHeight);
    }

    // The gray-weighted centre of the pixels of r inside the mask ((0, 0) when they are all 0).
    void barycenter(const uchar* gray, int nStride, const uchar* mask, cv::Rect r, float* fX, float* fY)
    {
        double sum = 0, sx = 0, sy = 0;
        for (int y = r.y; y < r.y + r.height; y++)
            for (int x = r.x; x < r.x + r.width; x++)
            {
                size_t i = static_cast<size_t>(y) * nStride + x;
                if (mask == nullptr || mask[i])
                {
                    sum += gray[i];
                    sx += static_cast<double>(x) * gray[i];
                    sy += static_cast<double>(y) * gray[i];
                }
            }
        *fX = sum > 0 ? static_cast<float>(sx / sum) : 0;
        *fY = sum > 0 ? static_cast<float>(sy / sum) : 0;
    }
}

G8_API void countBarycenter(uchar* puchGray, int nWidth, int nStride, int nHeight, float* fX, float* fY, uchar* puchMask)
{
    barycenter(puchGray, nStride, puchMask, cv::Rect(0, 0, nWidth, nHeight), fX, fY);
}

// One barycentre (x, y, in picture coordinates) for each rectangle x, y, w, h of pnRect.
G8_API void countBarycenters(uchar* puchGray, int nWidth, int nStride, int nHeight, float* pfXY, int* pnRect, int nRectNum, uchar* puchMask)
{
    for (int i = 0; i < nRectNum; i++)
        barycenter(puchGray, nStride, puchMask, box(pnRect + i * 4, nWidth, nHeight), pfXY + i * 2, pfXY + i * 2 + 1);
}

// For each rectangle, of its pixels inside the mask at level nThresh or above: their mean level
// (bAverage) or the sum of their levels.
G8_API void countBrightnesses(uchar* puchGray, int nWidth, int nStride, int nHeight, float* pfBrightness, int* pnRect, int nRectNum,
                              bool bAverage, int nThresh, uchar* puchMask)
{
    for (int i = 0; i < nRectNum; i++)
    {
        cv::Rect r = box(pnRect + i * 4, nWidth, nHeight);
        double sum = 0;
        long count = 0;
        for (int y = r.y; y < r.y + r.height; y++)
            for (int x = r.x; x < r.x + r.width; x++)
            {
                size_t k = static_cast<size_t>(y) * nStride + x;
                if ((puchMask == nullptr || puchMask[k]) && puchGray[k] >= nThresh)
                {
                    sum += puchGray[k];
                    count++;
                }
            }
        pfBrightness[i] = static_cast<float>(bAverage ? (count > 0 ? sum / count : 0) : sum);
    }
}

// The brightness of the box of half sizes nHalfBoxWidth x nHalBoxHeight around each point:
// nType 0 the mean, 1 the median, 2 the darkest, 3 the brightest level (0 off the picture).
G8_API void sampleBrightness(uchar* puchGray, int nWidth, int nStride, int nHeight, int* pnX, int* pnY, float* pfBrightness, int nPosNum,
                             int nType, int nHalfBoxWidth, int nHalBoxHeight)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    for (int i = 0; i < nPosNum; i++)
    {
        int rect[4] = { pnX[i] - nHalfBoxWidth, pnY[i] - nHalBoxHeight, 2 * nHalfBoxWidth + 1, 2 * nHalBoxHeight + 1 };
        cv::Rect r = box(rect, nWidth, nHeight);
        std::vector<uchar> v;
        for (int y = r.y; y < r.y + r.height; y++)
            v.insert(v.end(), img.ptr(y) + r.x, img.ptr(y) + r.x + r.width);
        std::sort(v.begin(), v.end());
        double value = 0;
        if (!v.empty())
            value = nType == 1 ? v[v.size() / 2] : nType == 2 ? v.front() : nType == 3 ? v.back() : cv::mean(v)[0];
        pfBrightness[i] = static_cast<float>(value);
    }
}

// The mean level of each column (bHer) or row.
G8_API void project(uchar* puchGray8, int nWidth, int nStride, int nHeight, float* pfResult, bool bHer)
{
    cv::Mat out = bHer ? cv::Mat(1, nWidth, CV_32F, pfResult) : cv::Mat(nHeight, 1, CV_32F, pfResult);
    cv::reduce(g8::wrap(puchGray8, nWidth, nStride, nHeight), out, bHer ? 0 : 1, cv::REDUCE_AVG, CV_32F);
}

// For each column (bHer) or row: the standard deviation of the mean levels of its successive
// segments of nSegLen pixels (single pixels for nSegLen <= 1).
G8_API void projectGrayDeviation(uchar* puchGray8, int nWidth, int nStride, int nHeight, float* pfResult, bool bHer, int nSegLen)
{
    int lines = bHer ? nWidth : nHeight, length = bHer ? nHeight : nWidth, seg = std::max(1, nSegLen);
    for (int l = 0; l < lines; l++)
    {
        std::vector<double> means;
        for (int s = 0; s < length; s += seg)
        {
            double sum = 0;
            int n = std::min(seg, length - s);
            for (int k = s; k < s + n; k++)
                sum += bHer ? puchGray8[static_cast<size_t>(k) * nStride + l] : puchGray8[static_cast<size_t>(l) * nStride + k];
            means.push_back(sum / n);
        }
        cv::Scalar mean, dev;
        cv::meanStdDev(means, mean, dev);
        pfResult[l] = static_cast<float>(dev[0]);
    }
}

// Sharpness: the picture shrunk nZoomOutDeg times, pixels differing from their (2 * nCleanRadius
// + 1)-wide median by more than nCleanErr replaced by it (noise), then the variance of the
// Laplacian.
G8_API float getClarity(uchar* puchGray, int nWidth, int nStride, int nHeight, int nZoomOutDeg, int nCleanRadius, int nCleanErr)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight).clone();
    if (nZoomOutDeg > 1)
        cv::resize(img, img, cv::Size(std::max(1, nWidth / nZoomOutDeg), std::max(1, nHeight / nZoomOutDeg)), 0, 0, cv::INTER_AREA);
    if (nCleanRadius > 0)
    {
        cv::Mat median, diff;
        cv::medianBlur(img, median, 2 * nCleanRadius + 1);
        cv::absdiff(img, median, diff);
        median.copyTo(img, diff > nCleanErr);
    }
    cv::Mat lap;
    cv::Laplacian(img, lap, CV_32F);
    cv::Scalar mean, dev;
    cv::meanStdDev(lap, mean, dev);
    return static_cast<float>(dev[0] * dev[0]);
}

// The top-left corner of the nAreaWidth x nAreaHeight area with the largest sum of gradient
// differences between neighbouring pixels (each pixel's to its right and lower neighbour).
G8_API void findMaxDetailArea(uchar* puchGray, int nWidth, int nStride, int nHeight, int nAreaWidth, int nAreaHeight, int* pnStartX, int* pnStartY)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), diff, sums;
    cv::Mat detail = cv::Mat::zeros(img.size(), CV_32F);
    if (nWidth > 1)
    {
        cv::absdiff(img.colRange(1, nWidth), img.colRange(0, nWidth - 1), diff);
        cv::add(detail.colRange(0, nWidth - 1), diff, detail.colRange(0, nWidth - 1), cv::noArray(), CV_32F);
    }
    if (nHeight > 1)
    {
        cv::absdiff(img.rowRange(1, nHeight), img.rowRange(0, nHeight - 1), diff);
        cv::add(detail.rowRange(0, nHeight - 1), diff, detail.rowRange(0, nHeight - 1), cv::noArray(), CV_32F);
    }
    cv::integral(detail, sums, CV_64F);
    int aw = std::max(1, std::min(nAreaWidth, nWidth)), ah = std::max(1, std::min(nAreaHeight, nHeight));
    double best = -1;
    *pnStartX = *pnStartY = 0;
    for (int y = 0; y + ah <= nHeight; y++)
        for (int x = 0; x + aw <= nWidth; x++)
        {
            double s = sums.at<double>(y + ah, x + aw) - sums.at<double>(y, x + aw) - sums.at<double>(y + ah, x) + sums.at<double>(y, x);
            if (s > best)
            {
                best = s;
                *pnStartX = x;
                *pnStartY = y;
            }
        }
}
