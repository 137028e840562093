// Stand-in for Gray8Process.dll: brightness corrections (flat field, dark corners, smooth
// areas), sharpening and merging pictures.
#include "Gray8Process.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    // Multiplies each pixel by gain(x, y), in place.
    template <typename Gain>
    void applyGain(uchar* puchGray, int nWidth, int nStride, int nHeight, Gain gain)
    {
        for (int y = 0; y < nHeight; y++)
            for (int x = 0; x < nWidth; x++)
            {
                uchar& p = puchGray[static_cast<size_t>(y) * nStride + x];
                p = g8::clamp8(p * gain(x, y));
            }
    }

    // Least-squares a + b t + c t^2 through the profile values at t = i / (n - 1), leaving out
    // nIgnore values at each end; writes a, b, c and the curve's largest value on 0..1.
    void fitProfile(const cv::Mat& profile, int nIgnore, float* out)
    {
        int n = static_cast<int>(profile.total());
        int from = std::min(std::max(0, nIgnore), (n - 1) / 2), to = std::max(from + 1, n - from);
        cv::Mat a(to - from, 3, CV_64F), b(to - from, 1, CV_64F), coef;
        for (int i = from; i < to; i++)
        {
            double t = n > 1 ? i / (n - 1.0) : 0;
            a.at<double>(i - from, 0) = 1;
            a.at<double>(i - from, 1) = t;
            a.at<double>(i - from, 2) = t * t;
            b.at<double>(i - from) = profile.at<float>(i);
        }
        cv::solve(a, b, coef, cv::DECOMP_SVD);
        double peak = 0;
        for (int i = 0; i <= 100; i++)
        {
            double t = i / 100.0;
            peak = std::max(peak, coef.at<double>(0) + coef.at<double>(1) * t + coef.at<double>(2) * t * t);
        }
        for (int k = 0; k < 3; k++)
            out[k] = static_cast<float>(coef.at<double>(k));
        out[3] = static_cast<float>(peak);
    }

    // The gain that lifts the profile curve (a, b, c, peak in info) at t to its peak.
    double profileGain(const float* info, double t)
    {
        double v = info[0] + info[1] * t + info[2] * t * t;
        return v >= 1 ? info[3] / v : 1;
    }

    // Merged level of n values: 0 average, 1 brightest, 2 darkest, 3 sum (up to 255),
    // 4 brightest minus darkest; other types average.
    uchar combine(const uchar* v, int n, int nType)
    {
        int sum = 0, hi = 0, lo = 255;
        for (int i = 0; i < n; i++)
        {
            sum += v[i];
            hi = std::max(hi, static_cast<int>(v[i]));
            lo = std::min(lo, static_cast<int>(v[i]));
        }
        switch (nType)
        {
        case 1: return static_cast<uchar>(hi);
        case 2: return static_cast<uchar>(lo);
        case 3: return g8::clamp8(sum);
        case 4: return static_cast<uchar>(hi - lo);
        default: return g8::clamp8(static_cast<double>(sum) / std::max(1, n));
        }
    }
}

// Flat field from the picture itself: the background is the pixels inside the mask; its level
// around each pixel (a box mean over a quarter of the picture's shorter side) is lifted or
// lowered to the background's mean level.
G8_API void correctBrightness1(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* pchMask)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), inside, values, weights;
    g8::maskOf(pchMask, nWidth, nStride, nHeight).convertTo(inside, CV_32F, 1 / 255.0);
    img.convertTo(values, CV_32F);
    double mean = cv::mean(img, inside > 0)[0];
    int k = std::max(3, std::min(nWidth, nHeight) / 4) | 1;
    cv::blur(values.mul(inside), values, cv::Size(k, k));
    cv::blur(inside, weights, cv::Size(k, k));
    applyGain(puchGray, nWidth, nStride, nHeight, [&](int x, int y)
    {
        float w = weights.at<float>(y, x), level = w > 0 ? values.at<float>(y, x) / w : 0;
        return level >= 1 ? mean / level : 1.0;
    });
}

// Flat field from a white-board picture: out = in * nAverageY / white board.
G8_API void correctBrightness2(uchar* puchGray, uchar* puchWhiteBoard, int nWidth, int nStride, int nHeight, int nAverageY)
{
    applyGain(puchGray, nWidth, nStride, nHeight, [&](int x, int y)
    {
        return nAverageY / std::max(1.0, static_cast<double>(puchWhiteBoard[static_cast<size_t>(y) * nStride + x]));
    });
}

// Dark corners: gain 1 + fDarkenRatio * r (bLinear) or 1 + fDarkenRatio * r^2, r the distance
// from the centre with 1 at the corners.
G8_API void correctBrightness3(uchar* puchGray, int nWidth, int nStride, int nHeight, float fDarkenRatio, bool bLinear)
{
    double cx = (nWidth - 1) / 2.0, cy = (nHeight - 1) / 2.0, corner = std::max(1e-9, std::hypot(cx, cy));
    applyGain(puchGray, nWidth, nStride, nHeight, [&](int x, int y)
    {
        double r = std::hypot(x - cx, y - cy) / corner;
        return 1 + fDarkenRatio * (bLinear ? r : r * r);
    });
}

// Measures the darkening towards the sides: pfInfo (13 floats) = width, height, mean level,
// then for the column means (across, bHer) and the row means (down, bVer) a, b, c of the
// parabola a + b t + c t^2 fitted over t = 0..1 (leaving out nIgnoreCornerDis pixels at each
// end) and its peak, then bHer, bVer. An unmeasured direction is flat at the mean level.
G8_API void getDarkenCorrectInfo(uchar* puchGray, int nWidth, int nStride, int nHeight, bool bHer, bool bVer, int nIgnoreCornerDis, float* pfInfo)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), cols, rows;
    float mean = static_cast<float>(cv::mean(img)[0]);
    float flat[4] = { mean, 0, 0, mean };
    cv::reduce(img, cols, 0, cv::REDUCE_AVG, CV_32F);
    cv::reduce(img, rows, 1, cv::REDUCE_AVG, CV_32F);
    pfInfo[0] = static_cast<float>(nWidth);
    pfInfo[1] = static_cast<float>(nHeight);
    pfInfo[2] = mean;
    if (bHer)
        fitProfile(cols, nIgnoreCornerDis, pfInfo + 3);
    else
        std::copy(flat, flat + 4, pfInfo + 3);
    if (bVer)
        fitProfile(rows, nIgnoreCornerDis, pfInfo + 7);
    else
        std::copy(flat, flat + 4, pfInfo + 7);
    pfInfo[11] = bHer;
    pfInfo[12] = bVer;
}

// Lifts each column (bHer) and row (bVer) to the peak of the profile getDarkenCorrectInfo
// measured (t = 0..1 across the picture, whatever its size).
G8_API void doDarkenCorrect(uchar* puchGray, int nWidth, int nStride, int nHeight, bool bHer, bool bVer, float* pfInfo)
{
    applyGain(puchGray, nWidth, nStride, nHeight, [&](int x, int y)
    {
        double gain = 1;
        if (bHer)
            gain *= profileGain(pfInfo + 3, nWidth > 1 ? x / (nWidth - 1.0) : 0);
        if (bVer)
            gain *= profileGain(pfInfo + 7, nHeight > 1 ? y / (nHeight - 1.0) : 0);
        return gain;
    });
}

// Smooth areas: nAcc x nAcc blocks (at least 2) whose levels lie within nErr of each other. Their
// pixels become the block's mean level (nReplaceType 0) or the mean level of all smooth blocks.
G8_API void SmoothAreaBrightnessCorrect(uchar* puchGray, int nWidth, int nStride, int nHeight, int nReplaceType, int nErr, int nAcc)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    int size = std::max(2, nAcc);
    std::vector<std::pair<cv::Rect, double>> smooth;
    double sum = 0;
    for (int y = 0; y < nHeight; y += size)
        for (int x = 0; x < nWidth; x += size)
        {
            cv::Rect r = cv::Rect(x, y, size, size) & cv::Rect(0, 0, nWidth, nHeight);
            double lo, hi;
            cv::minMaxLoc(img(r), &lo, &hi);
            if (hi - lo <= nErr)
            {
                smooth.emplace_back(r, cv::mean(img(r))[0]);
                sum += smooth.back().second;
            }
        }
    for (auto& block : smooth)
        img(block.first).setTo(g8::clamp8(nReplaceType == 0 ? block.second : sum / smooth.size()));
}

// Unsharp masking: out = in + fRatio * (in - the mean of the (2 nRadius + 1)-wide box).
G8_API void enlargeGray(uchar* puchGray, int nWidth, int nStride, int nHeight, int nRadius, float fRatio)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), blurred;
    int k = 2 * std::max(1, nRadius) + 1;
    cv::blur(img, blurred, cv::Size(k, k), cv::Point(-1, -1), cv::BORDER_REPLICATE);
    cv::addWeighted(img, 1 + fRatio, blurred, -fRatio, 0, img);
}

// Laplacian sharpening: out = in + fRatio * (4 in - the four neighbours).
G8_API void enlargeGray1(uchar* puchGray, int nWidth, int nStride, int nHeight, float fRatio)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), lap;
    cv::Laplacian(img, lap, CV_32F, 1, 1, 0, cv::BORDER_REPLICATE);
    cv::Mat out;
    img.convertTo(out, CV_32F);
    out -= fRatio * lap;
    out.convertTo(img, CV_8U);
}

// dst = dst * (1 - fSrcWeight) + src * fSrcWeight.
G8_API void merge(uchar* puchGrayDst, uchar* puchGraySrc, int nWidth, int nStride, int nHeight, float fSrcWeight)
{
    cv::Mat dst = g8::wrap(puchGrayDst, nWidth, nStride, nHeight);
    cv::addWeighted(dst, 1 - fSrcWeight, g8::wrap(puchGraySrc, nWidth, nStride, nHeight), fSrcWeight, 0, dst);
}

// dst = the sources merged pixel by pixel by nType (see combine).
G8_API void mergeGrays(uchar* puchGrayDst, uchar** puchGraysSrc, int nGrayNum, int nWidth, int nStride, int nHeight, int nType)
{
    std::vector<uchar> v(std::max(1, nGrayNum));
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            size_t i = static_cast<size_t>(y) * nStride + x;
            for (int k = 0; k < nGrayNum; k++)
                v[k] = puchGraysSrc[k][i];
            puchGrayDst[i] = combine(v.data(), nGrayNum, nType);
        }
}

// dst = dst and src merged by nType (as mergeGrays).
G8_API void mergeExt(uchar* puchGrayDst, uchar* puchGraySrc, int nWidth, int nStride, int nHeight, int nType)
{
    uchar* sources[2] = { puchGrayDst, puchGraySrc };
    mergeGrays(puchGrayDst, sources, 2, nWidth, nStride, nHeight, nType);
}
