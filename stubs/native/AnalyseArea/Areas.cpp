// Stand-in for AnalyseArea.dll: parts on a white back (areas, object height, covered size,
// workpiece edge) and the threshold preview. A pixel is material when it is darker than the white
// back (aa::backLevel) by more than the given brightness error; bInverse first inverts the image
// (parts brighter than their back).
#include "AnalyseArea.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    // |a - b| on the circle, 0 .. 180.
    float angleDistance(float a, float b)
    {
        float d = std::fmod(a - b, 360.f);
        if (d > 180) d -= 360;
        if (d < -180) d += 360;
        return std::fabs(d);
    }

    // Material mask after the hole filling and the opening.
    cv::Mat parts(cv::Mat gray, bool inverse, int brightErr, int fillHoleMaxSize, int erodeTimes)
    {
        if (inverse)
            cv::bitwise_not(gray, gray);
        cv::Mat mask = aa::material(gray, brightErr);
        aa::fillHoles(mask, fillHoleMaxSize);
        aa::openTimes(mask, erodeTimes);
        return mask;
    }

    // Index of the largest component of at least minArea (and at most maxArea when > 0), or -1.
    int largest(const cv::Mat& stats, int minArea, int maxArea)
    {
        int best = -1;
        for (int i = 1; i < stats.rows; i++)
        {
            int area = stats.at<int>(i, cv::CC_STAT_AREA);
            if (area >= minArea && (maxArea <= 0 || area <= maxArea)
                && (best < 0 || area > stats.at<int>(best, cv::CC_STAT_AREA)))
                best = i;
        }
        return best;
    }
}

// Parts (dark on the white back) as centre, size, angle and pixel count, 6 floats each. A part
// counts from nMinArea * fMinRatio pixels; one whose box comes within the margins of the image
// border needs MinAreaAtBorder. The angle is the minimum rectangle's, in (-45, 45]; with a
// reference angle (|fSameDirectionAngle| <= 360) the one of angle + k * 90 nearest to it. With a
// template, of these directions (the reference and its opposite, or all four without a reference)
// the one whose crop of the template's size correlates best with the template is taken.
AA_API int analyseAreaWithWhiteBack(unsigned char* puchGray8, unsigned char* puchGrayBackLightCorrect,
    int nWidth, int nStride, int nHeight,
    int nBrightErr, int nMinArea, int* MaxMinArea,
    float fMinRatio, int MinAreaAtBorder, int nMarginHer, int nMarginVer,
    unsigned char* puchTmpl8, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl, float fSameDirectionAngle,
    int nFillHoleMaxSize, int nErodeTimes, bool bInverse, float* pfBuff, int nBuffLen)
{
    MaxMinArea[0] = MaxMinArea[1] = 0;
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight).clone();
    if (puchGrayBackLightCorrect)
        aa::flatField(gray, aa::wrap(puchGrayBackLightCorrect, nWidth, nStride, nHeight));
    cv::Mat mask = parts(gray.clone(), bInverse, nBrightErr, nFillHoleMaxSize, nErodeTimes);
    cv::Mat tmpl;
    if (puchTmpl8 && nWidthTmpl > 0 && nHeightTmpl > 0)
        tmpl = aa::wrap(puchTmpl8, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    // Template crops are taken from the image as given; outside it they get its back level.
    cv::Mat inverted = 255 - gray;
    int back = bInverse ? 255 - aa::backLevel(inverted) : aa::backLevel(gray);
    bool haveRef = std::fabs(fSameDirectionAngle) <= 360;

    cv::Mat labels, stats, centroids;
    int n = cv::connectedComponentsWithStats(mask, labels, stats, centroids, 8);
    int count = 0;
    for (int i = 1; i < n && count < nBuffLen / 6; i++)
    {
        int area = stats.at<int>(i, cv::CC_STAT_AREA);
        cv::Rect box(stats.at<int>(i, cv::CC_STAT_LEFT), stats.at<int>(i, cv::CC_STAT_TOP),
            stats.at<int>(i, cv::CC_STAT_WIDTH), stats.at<int>(i, cv::CC_STAT_HEIGHT));
        bool atBorder = box.x <= nMarginHer || box.y <= nMarginVer
            || box.x + box.width >= nWidth - nMarginHer || box.y + box.height >= nHeight - nMarginVer;
        if (area < nMinArea * fMinRatio || (atBorder && area < MinAreaAtBorder))
            continue;

        std::vector<std::vector<cv::Point>> contours;
        cv::findContours(labels(box) == i, contours, cv::RETR_EXTERNAL, cv::CHAIN_APPROX_NONE, box.tl());
        std::vector<cv::Point> points;
        for (auto& c : contours)
            points.insert(points.end(), c.begin(), c.end());
        cv::RotatedRect r = cv::minAreaRect(points);
        // Contours run through pixel centres: one pixel more per side gives the extent.
        float w = r.size.width + 1, h = r.size.height + 1, angle = r.angle;
        while (angle > 45) { angle -= 90; std::swap(w, h); }
        while (angle <= -45) { angle += 90; std::swap(w, h); }

        std::vector<int> turns = {0, 1, 2, 3};
        if (haveRef)
        {
            int k = 0;
            for (int t = 1; t < 4; t++)
                if (angleDistance(angle + t * 90, fSameDirectionAngle) < angleDistance(angle + k * 90, fSameDirectionAngle))
                    k = t;
            turns = {k, k + 2};
        }
        int turn = turns[0];
        if (!tmpl.empty())
        {
            double best = -2;
            cv::Mat crop(tmpl.size(), CV_8U);
            for (int t : turns)
            {
                aa::rotatedCrop(gray, crop, r.center.x, r.center.y, angle + t * 90, back);
                double score = aa::correlation(crop, tmpl);
                if (score > best) { best = score; turn = t; }
            }
        }
        if (turn % 2)
            std::swap(w, h);

        float* out = pfBuff + count * 6;
        out[0] = r.center.x; out[1] = r.center.y; out[2] = w; out[3] = h;
        out[4] = angle + turn * 90; out[5] = static_cast<float>(area);
        MaxMinArea[0] = count == 0 ? area : std::max(MaxMinArea[0], area);
        MaxMinArea[1] = count == 0 ? area : std::min(MaxMinArea[1], area);
        count++;
    }
    return count;
}

// Height of the bounding box of the largest part of nMinArea .. nMaxArea pixels (no upper limit
// when nMaxArea <= 0), its box in pnROI4i (x, y, width, height); 0 when there is none.
AA_API int getObjectHeightWithWhiteBack(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    int nFillHoleMaxSize, int nMatMaxBright, int nErodeTimes, int nMinArea, int nMaxArea,
    int* pnROI4i, bool bInverse)
{
    cv::Mat mask = parts(aa::wrap(puchGray8, nWidth, nStride, nHeight).clone(), bInverse, nMatMaxBright,
        nFillHoleMaxSize, nErodeTimes);
    cv::Mat labels, stats, centroids;
    cv::connectedComponentsWithStats(mask, labels, stats, centroids, 8);
    int best = largest(stats, nMinArea, nMaxArea);
    if (best < 0)
        return 0;
    for (int k = 0; k < 4; k++)
        pnROI4i[k] = stats.at<int>(best, cv::CC_STAT_LEFT + k);
    return pnROI4i[3];
}

// Pixels not belonging to the white back, i.e. covered by material.
AA_API int getBackAreaSize(unsigned char* puchGray8, int nWidth, int nStride, int nHeight, int nMatMaxBright)
{
    return cv::countNonZero(aa::material(aa::wrap(puchGray8, nWidth, nStride, nHeight), nMatMaxBright));
}

// Leading edge, in the feed direction, of the largest part of at least nMinArea pixels (within
// the last makeMask mask when it has this size): the right column for Left2Right (0), the left
// for Right2Left (1), the bottom row for Top2Bottom (2), the top for Bottom2Top (3); -1 if none.
AA_API int getWorkpiecePosition(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    int nMinArea, int nThresh, int nDir, bool bInverse)
{
    cv::Mat mask = parts(aa::wrap(puchGray8, nWidth, nStride, nHeight).clone(), bInverse, nThresh, 0, 0);
    cv::Mat roi = aa::lastMask(mask.size());
    if (!roi.empty())
        mask &= roi;
    cv::Mat labels, stats, centroids;
    cv::connectedComponentsWithStats(mask, labels, stats, centroids, 8);
    int best = largest(stats, nMinArea, 0);
    if (best < 0)
        return -1;
    int x = stats.at<int>(best, cv::CC_STAT_LEFT), y = stats.at<int>(best, cv::CC_STAT_TOP);
    int w = stats.at<int>(best, cv::CC_STAT_WIDTH), h = stats.at<int>(best, cv::CC_STAT_HEIGHT);
    switch (nDir)
    {
        case 0: return x + w - 1;
        case 1: return x;
        case 2: return y + h - 1;
        case 3: return y;
        default: return -1;
    }
}

// Threshold preview in place: material (darker than the back by more than nThresh) black, the
// rest white.
AA_API void testGray2Mono(unsigned char* puchGray8, int nWidth, int nStride, int nHeight, int nThresh)
{
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    cv::Mat mask = aa::material(gray, nThresh);
    gray.setTo(255);
    gray.setTo(0, mask);
}
