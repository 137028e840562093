// Stand-in for EVSArithm.dll: the ROI mask shared by applyROI2Bmp, getAreas and getHistogram.
#include "EVSArithm.h"
#include <opencv2/imgproc.hpp>
#include <vector>

cv::Mat evs::roiMask(cv::Size size, const int* points, int pointCount, bool bFirstDim, bool bClip)
{
    cv::Mat mask(size, CV_8UC1, cv::Scalar(bClip ? 0 : 255));
    int quadCount = points != nullptr ? pointCount / 4 : 0;
    auto isOK = [&](int q) { return bClip && (bFirstDim ? q == 0 : q % 2 == 0); };
    // OK quads first, then the NG quads are cut out of them.
    for (int pass = 0; pass < 2; pass++)
    {
        for (int q = 0; q < quadCount; q++)
        {
            if (isOK(q) != (pass == 0))
                continue;
            std::vector<cv::Point> quad;
            for (int i = 0; i < 4; i++)
                quad.emplace_back(points[(q * 4 + i) * 2], points[(q * 4 + i) * 2 + 1]);
            // A quad without area (a placeholder for a missing NG quad) marks nothing.
            if (cv::contourArea(quad) <= 0)
                continue;
            cv::fillPoly(mask, std::vector<std::vector<cv::Point>>{ quad }, cv::Scalar(pass == 0 ? 255 : 0));
        }
    }
    return mask;
}
