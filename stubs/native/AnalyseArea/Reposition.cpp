// Stand-in for AnalyseArea.dll: repositioning of the calibrated view. pfUDLR_4F holds the inner
// edges common to all camera footprints (as Environment.getRepositionInfo merges them): [0] the
// uppermost bottom edge, [1] the lowest top edge, [2] the rightmost left edge, [3] the leftmost
// right edge, in pixels of a canvas nWidth x nHeight.
#include "AnalyseArea.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

// Margin: the pixels by which the canvas height must shrink (the resolution be refined by
// (H - Margin) / H) for the canvas to fit within the common edges, 0 if it fits; moves: the shift
// in mm that centres the common region on the canvas, 0 under half a pixel.
AA_API void getRepositionInfo1(float* pfUDLR_4F, int nWidth, int nHeight, float MMPerPix,
    int* Margin, float* MoveHerMM, float* MoveVerMM)
{
    *Margin = 0; *MoveHerMM = 0; *MoveVerMM = 0;
    float bottom = pfUDLR_4F[0], top = pfUDLR_4F[1], left = pfUDLR_4F[2], right = pfUDLR_4F[3];
    if (bottom <= top || right <= left || nWidth < 2 || nHeight < 2)
        return;
    double fit = std::max((nHeight - 1) / (bottom - top), (nWidth - 1) / (right - left));
    if (fit > 1)
        *Margin = static_cast<int>(std::ceil(nHeight * (1 - 1 / fit)));
    double dx = (nWidth - 1) / 2.0 - (left + right) / 2.0, dy = (nHeight - 1) / 2.0 - (top + bottom) / 2.0;
    if (std::fabs(dx) >= 0.5)
        *MoveHerMM = static_cast<float>(dx * MMPerPix);
    if (std::fabs(dy) >= 0.5)
        *MoveVerMM = static_cast<float>(dy * MMPerPix);
}

// From images of one size, each showing part of the workpiece (dark on a light back, split at
// Otsu's threshold): the corners of each image's largest part, merged into inner edges as
// Environment merges corner sets, then as getRepositionInfo1 on the image size.
AA_API void getRepositionInfo(unsigned char** Bmps, int nWidth, int nStride, int nHeight, int nBmpNum,
    float MMPerPix, int* Margin, float* MoveHerMM, float* MoveVerMM)
{
    float udlr[4] = {1e9f, -1e9f, -1e9f, 1e9f};
    for (int b = 0; b < nBmpNum; b++)
    {
        cv::Mat mask, labels, stats, centroids;
        cv::threshold(aa::wrap(Bmps[b], nWidth, nStride, nHeight), mask, 0, 255, cv::THRESH_BINARY_INV | cv::THRESH_OTSU);
        int n = cv::connectedComponentsWithStats(mask, labels, stats, centroids, 8), best = 0;
        for (int i = 1; i < n; i++)
            if (best == 0 || stats.at<int>(i, cv::CC_STAT_AREA) > stats.at<int>(best, cv::CC_STAT_AREA))
                best = i;
        if (best == 0)
            continue;
        std::vector<cv::Point> points;
        cv::findNonZero(labels == best, points);
        cv::Point2f corners[4];
        cv::minAreaRect(points).points(corners);
        cv::Point2f mean = (corners[0] + corners[1] + corners[2] + corners[3]) / 4;
        for (auto& c : corners)
        {
            if (c.x > mean.x) udlr[3] = std::min(udlr[3], c.x); else udlr[2] = std::max(udlr[2], c.x);
            if (c.y > mean.y) udlr[0] = std::min(udlr[0], c.y); else udlr[1] = std::max(udlr[1], c.y);
        }
    }
    getRepositionInfo1(udlr, nWidth, nHeight, MMPerPix, Margin, MoveHerMM, MoveVerMM);
}
