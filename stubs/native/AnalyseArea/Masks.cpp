// Stand-in for AnalyseArea.dll: masks from polygons, seeded segmentation into a flag image, masks
// from flags, mask smoothing and the out-of-range check of crops.
#include "AnalyseArea.h"
#include <opencv2/imgproc.hpp>
#include <cmath>
#include <map>
#include <vector>

// OK-region mask: 255 inside the OK polygon (the whole image without one), 0 inside the NG
// polygons and outside. pnVerts holds x, y pairs, each polygon ended by (65535, 65535): the OK
// polygon first (bHaveOKROI), then the NG polygons (bHaveNGROI).
AA_API void makeMask(unsigned char* puchMask8, int nWidth, int nStride, int nHeight,
    int* pnVerts, int nVertNum, bool bHaveOKROI, bool bHaveNGROI)
{
    std::vector<std::vector<cv::Point>> polygons(1);
    for (int i = 0; i < nVertNum; i++)
    {
        if (pnVerts[i * 2] == 65535 && pnVerts[i * 2 + 1] == 65535)
            polygons.emplace_back();
        else
            polygons.back().emplace_back(pnVerts[i * 2], pnVerts[i * 2 + 1]);
    }
    cv::Mat mask = aa::wrap(puchMask8, nWidth, nStride, nHeight);
    mask.setTo(bHaveOKROI ? 0 : 255);
    size_t next = 0;
    if (bHaveOKROI && !polygons[0].empty())
        cv::fillPoly(mask, std::vector<std::vector<cv::Point>>{polygons[next++]}, cv::Scalar(255));
    for (; bHaveNGROI && next < polygons.size(); next++)
        if (polygons[next].size() >= 3)
            cv::fillPoly(mask, std::vector<std::vector<cv::Point>>{polygons[next]}, cv::Scalar(0));
    aa::setLastMask(mask);
}

namespace
{
    // Seeds as x, y, flag triples; flag 0 and seeds outside the image are ignored.
    struct Seed { int x, y, flag; };
    std::vector<Seed> seeds(const int* xyi, int count, int width, int height)
    {
        std::vector<Seed> list;
        for (int i = 0; i < count; i++)
            if (xyi[i * 3 + 2] > 0 && xyi[i * 3] >= 0 && xyi[i * 3] < width && xyi[i * 3 + 1] >= 0 && xyi[i * 3 + 1] < height)
                list.push_back({xyi[i * 3], xyi[i * 3 + 1], xyi[i * 3 + 2] & 255});
        return list;
    }

    // Each flag's region eroded erodeTimes times (3x3); the removed border becomes flag 0.
    void erodeRegions(cv::Mat& flags, int erodeTimes)
    {
        if (erodeTimes <= 0)
            return;
        cv::Mat result = cv::Mat::zeros(flags.size(), CV_8U);
        for (int f = 1; f < 256; f++)
        {
            cv::Mat region = flags == f;
            if (cv::countNonZero(region) == 0)
                continue;
            cv::erode(region, region, cv::Mat::ones(3, 3, CV_8U), cv::Point(-1, -1), erodeTimes);
            result.setTo(f, region);
        }
        result.copyTo(flags);
    }
}

// Seeded watershed: every pixel gets the flag of the seed region it is flooded from (watershed
// lines take a neighbour's flag), then each region is eroded nErodeTimes times.
AA_API void segment(unsigned char* puchGray8, unsigned char* puchFlag8, int nWidth, int nStride, int nHeight,
    int* pnSeedsXYI, int nSeedNum, int nErodeTimes)
{
    cv::Mat flags = aa::wrap(puchFlag8, nWidth, nStride, nHeight);
    flags.setTo(0);
    auto list = seeds(pnSeedsXYI, nSeedNum, nWidth, nHeight);
    if (list.empty())
        return;
    cv::Mat color, markers = cv::Mat::zeros(nHeight, nWidth, CV_32S);
    cv::cvtColor(aa::wrap(puchGray8, nWidth, nStride, nHeight), color, cv::COLOR_GRAY2BGR);
    for (auto& s : list)
        cv::circle(markers, cv::Point(s.x, s.y), 2, cv::Scalar(s.flag), cv::FILLED);
    cv::watershed(color, markers);
    cv::Mat labels;
    markers.convertTo(labels, CV_8U);  // watershed lines (-1) become 0
    cv::Mat grown;
    cv::dilate(labels, grown, cv::Mat::ones(3, 3, CV_8U));
    grown.copyTo(labels, labels == 0);
    erodeRegions(labels, nErodeTimes);
    labels.copyTo(flags);
}

// Segmentation by gray level: each flag's level is the mean of 5x5 windows at its seeds, every
// pixel gets the flag of the nearest level (the regions need not touch their seeds), then each
// region is eroded nErodeTimes times, which also drops specks thinner than that.
AA_API void segment2(unsigned char* puchGray8, unsigned char* puchFlag8, int nWidth, int nStride, int nHeight,
    int* pnSeedsXYI, int nSeedNum, int nErodeTimes)
{
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    cv::Mat flags = aa::wrap(puchFlag8, nWidth, nStride, nHeight);
    flags.setTo(0);
    std::map<int, std::pair<double, int>> sums;
    for (auto& s : seeds(pnSeedsXYI, nSeedNum, nWidth, nHeight))
    {
        cv::Rect window = cv::Rect(s.x - 2, s.y - 2, 5, 5) & cv::Rect(0, 0, nWidth, nHeight);
        sums[s.flag].first += cv::mean(gray(window))[0];
        sums[s.flag].second++;
    }
    if (sums.empty())
        return;
    unsigned char table[256];
    for (int v = 0; v < 256; v++)
    {
        double best = 1e9;
        for (auto& e : sums)
        {
            double d = std::abs(v - e.second.first / e.second.second);
            if (d < best) { best = d; table[v] = static_cast<unsigned char>(e.first); }
        }
    }
    cv::Mat labels;
    cv::LUT(gray, cv::Mat(1, 256, CV_8U, table), labels);
    erodeRegions(labels, nErodeTimes);
    labels.copyTo(flags);
}

// Mask of one flag: 255 where the flag image holds nFlag, else 0.
AA_API void getSegmentPart(unsigned char* puchFlag8, unsigned char* puchMask8, int nWidth, int nStride, int nHeight, int nFlag)
{
    cv::Mat mask = aa::wrap(puchMask8, nWidth, nStride, nHeight);
    cv::Mat(aa::wrap(puchFlag8, nWidth, nStride, nHeight) == nFlag).copyTo(mask);
}

// Mask of several flags: each flag's pixels get its value (pairs flag, value), the rest 0.
AA_API void getSegmentParts(unsigned char* puchFlag8, unsigned char* puchMask8, int nWidth, int nStride, int nHeight,
    int* pnFlagAndValue, int nPairNum)
{
    cv::Mat flags = aa::wrap(puchFlag8, nWidth, nStride, nHeight);
    cv::Mat mask = aa::wrap(puchMask8, nWidth, nStride, nHeight);
    mask.setTo(0);
    for (int i = 0; i < nPairNum; i++)
        mask.setTo(pnFlagAndValue[i * 2 + 1] & 255, flags == pnFlagAndValue[i * 2]);
}

// Smooths the mask's border (a blur of 2 * nSmoothBorderWidth + 1 thresholded at half) and
// erodes it nErodeTimes times (3x3).
AA_API void adjustMask(unsigned char* puchMask8, int nWidth, int nStride, int nHeight,
    int nSmoothBorderWidth, int nErodeTimes)
{
    cv::Mat mask = aa::wrap(puchMask8, nWidth, nStride, nHeight), work = mask.clone();
    if (nSmoothBorderWidth > 0)
    {
        cv::blur(work, work, cv::Size(2 * nSmoothBorderWidth + 1, 2 * nSmoothBorderWidth + 1));
        cv::threshold(work, work, 127, 255, cv::THRESH_BINARY);
    }
    if (nErodeTimes > 0)
        cv::erode(work, work, cv::Mat::ones(3, 3, CV_8U), cv::Point(-1, -1), nErodeTimes);
    work.copyTo(mask);
}

// Whether a crop reaches out of its source image on one side (nType: 0 top, 1 bottom, 2 left,
// 3 right): at least half of its outermost row or column there is the fill value nBackVal.
AA_API bool IsOutRange(unsigned char* puchGray8, int nWidth, int nStride, int nHeight, int nBackVal, int nType)
{
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    if (nWidth <= 0 || nHeight <= 0 || nType < 0 || nType > 3)
        return false;
    cv::Mat line = nType == 0 ? gray.row(0) : nType == 1 ? gray.row(nHeight - 1) : nType == 2 ? gray.col(0) : gray.col(nWidth - 1);
    return cv::countNonZero(line == nBackVal) * 2 >= static_cast<int>(line.total());
}
