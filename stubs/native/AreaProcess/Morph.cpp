// Stand-in for AreaProcess.dll: growing, shrinking, relabelling and combining the areas of a flag
// image in place. Where a mask is given only the pixels inside it change. Areas are 8-connected,
// blank (zero) areas 4-connected.
#include "AreaProcess.h"
#include <opencv2/imgproc.hpp>

namespace
{
    // Writes result into flag inside the mask.
    void apply(cv::Mat& flag, const cv::Mat& result, unsigned char* puchMask)
    {
        result.copyTo(flag, ap::mask(puchMask, flag.cols, static_cast<int>(flag.step), flag.rows));
    }

    int morph(bool grow, unsigned char* puchFlag, int nWidth, int nStride, int nHeight, const cv::Mat& kernel,
        cv::Point anchor, int nTimes, unsigned char* puchMask)
    {
        cv::Mat flag = ap::wrap(puchFlag, nWidth, nStride, nHeight), out;
        if (nTimes <= 0)
            return 0;
        if (grow)
            cv::dilate(flag, out, kernel, anchor, nTimes);
        else
            cv::erode(flag, out, kernel, anchor, nTimes);
        apply(flag, out, puchMask);
        return 0;
    }

    // Grows (or shrinks) the areas towards nDir only (0 up, 1 right, 2 down, 3 left: DirectionEnum).
    void border(bool grow, unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nDir, int nTimes,
        unsigned char* puchMask)
    {
        bool vertical = nDir % 2 == 0, towardsLow = nDir == 0 || nDir == 3;
        cv::Mat kernel = cv::Mat::ones(vertical ? nTimes + 1 : 1, vertical ? 1 : nTimes + 1, CV_8UC1);
        cv::Point end = vertical ? cv::Point(0, nTimes) : cv::Point(nTimes, 0);
        morph(grow, puchFlag, nWidth, nStride, nHeight, kernel, towardsLow == grow ? cv::Point(0, 0) : end, 1, puchMask);
    }
}

// nTimes steps of one pixel, over the 8- or the 4-neighbourhood.
AP_API int erode(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nTimes, bool bNeighbour8, unsigned char* puchMask)
{
    cv::Mat k = cv::getStructuringElement(bNeighbour8 ? cv::MORPH_RECT : cv::MORPH_CROSS, cv::Size(3, 3));
    return morph(false, puchFlag, nWidth, nStride, nHeight, k, cv::Point(-1, -1), nTimes, puchMask);
}

AP_API int expand(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nTimes, bool bNeighbour8, unsigned char* puchMask)
{
    cv::Mat k = cv::getStructuringElement(bNeighbour8 ? cv::MORPH_RECT : cv::MORPH_CROSS, cv::Size(3, 3));
    return morph(true, puchFlag, nWidth, nStride, nHeight, k, cv::Point(-1, -1), nTimes, puchMask);
}

// By nTimes pixels with a disc, so outlines keep their shape (no square corners grow). The
// original's speed setting fAcc is not needed: the disc is applied in one pass.
AP_API int erodeKeepShape(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nTimes, float, unsigned char* puchMask)
{
    cv::Mat k = cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * nTimes + 1, 2 * nTimes + 1));
    return morph(false, puchFlag, nWidth, nStride, nHeight, k, cv::Point(-1, -1), 1, puchMask);
}

AP_API int expandKeepShape(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nTimes, float, unsigned char* puchMask)
{
    cv::Mat k = cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * nTimes + 1, 2 * nTimes + 1));
    return morph(true, puchFlag, nWidth, nStride, nHeight, k, cv::Point(-1, -1), 1, puchMask);
}

AP_API void expandBorder(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nDir, int nTimes, unsigned char* puchMask)
{
    if (nTimes > 0)
        border(true, puchFlag, nWidth, nStride, nHeight, nDir, nTimes, puchMask);
}

AP_API void erodeBorder(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nDir, int nTimes, unsigned char* puchMask)
{
    if (nTimes > 0)
        border(false, puchFlag, nWidth, nStride, nHeight, nDir, nTimes, puchMask);
}

// The area of (nX, nY)'s value around it (4-connected, inside the mask) gets nDestFlag; returns
// its pixel count (0 outside the image or the mask).
AP_API int flagArea(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nX, int nY, int nDestFlag, unsigned char* puchMask)
{
    cv::Mat flag = ap::wrap(puchFlag, nWidth, nStride, nHeight);
    cv::Mat inside = ap::mask(puchMask, nWidth, nStride, nHeight);
    if (nX < 0 || nY < 0 || nX >= nWidth || nY >= nHeight || !inside.at<uchar>(nY, nX))
        return 0;
    // floodFill does not cross nonzero pixels of its (1 pixel larger) mask: the outside of ours.
    cv::Mat blocked(nHeight + 2, nWidth + 2, CV_8UC1, cv::Scalar(1));
    cv::Mat(inside == 0).copyTo(blocked(cv::Rect(1, 1, nWidth, nHeight)));
    return cv::floodFill(flag, blocked, cv::Point(nX, nY), cv::Scalar(nDestFlag), nullptr, cv::Scalar(0), cv::Scalar(0), 4);
}

// Clears the areas (nonzero) of nMinAreaSize..nMaxAreaSize pixels (nMaxAreaSize <= 0: no limit).
AP_API void removeArea(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nMinAreaSize, int nMaxAreaSize, unsigned char* puchMask)
{
    cv::Mat flag = ap::wrap(puchFlag, nWidth, nStride, nHeight), labels, stats, centroids, out = flag.clone();
    int n = cv::connectedComponentsWithStats(flag != 0, labels, stats, centroids, 8);
    for (int i = 1; i < n; i++)
        if (ap::inRange(stats.at<int>(i, cv::CC_STAT_AREA), nMinAreaSize, nMaxAreaSize))
            out.setTo(0, labels == i);
    apply(flag, out, puchMask);
}

// Fills the holes (blank areas not touching the image border) of nMinAreaSize..nMaxAreaSize pixels
// with nDstVal.
AP_API void removeBlankArea(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nMinAreaSize, int nMaxAreaSize, int nDstVal, unsigned char* puchMask)
{
    cv::Mat flag = ap::wrap(puchFlag, nWidth, nStride, nHeight), labels, stats, centroids, out = flag.clone();
    int n = cv::connectedComponentsWithStats(flag == 0, labels, stats, centroids, 4);
    for (int i = 1; i < n; i++)
    {
        const int* s = stats.ptr<int>(i);
        bool atBorder = s[cv::CC_STAT_LEFT] == 0 || s[cv::CC_STAT_TOP] == 0
            || s[cv::CC_STAT_LEFT] + s[cv::CC_STAT_WIDTH] == nWidth || s[cv::CC_STAT_TOP] + s[cv::CC_STAT_HEIGHT] == nHeight;
        if (!atBorder && ap::inRange(s[cv::CC_STAT_AREA], nMinAreaSize, nMaxAreaSize))
            out.setTo(nDstVal, labels == i);
    }
    apply(flag, out, puchMask);
}

AP_API void clear(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char nVal)
{
    ap::wrap(puchGray, nWidth, nStride, nHeight).setTo(nVal);
}

// Returns how many pixels changed from nSrcValue to nDstValue.
AP_API int replaceValue(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char nSrcValue, unsigned char nDstValue, unsigned char* puchMask)
{
    cv::Mat gray = ap::wrap(puchGray, nWidth, nStride, nHeight);
    cv::Mat hit = (gray == nSrcValue) & ap::mask(puchMask, nWidth, nStride, nHeight);
    gray.setTo(nDstValue, hit);
    return cv::countNonZero(hit);
}

// A mono image (nonzero = material) into a flag image: areas of fewer than nMinAreaSize pixels are
// cleared, the others numbered 1, 2, ... in scan order (after 255 the numbers start again at 1).
AP_API void Mono2Area(unsigned char* puchMono, int nWidth, int nStride, int nHeight, int nMinAreaSize)
{
    cv::Mat mono = ap::wrap(puchMono, nWidth, nStride, nHeight), labels, stats, centroids;
    int n = cv::connectedComponentsWithStats(mono != 0, labels, stats, centroids, 8);
    mono.setTo(0);
    for (int i = 1, next = 0; i < n; i++)
        if (stats.at<int>(i, cv::CC_STAT_AREA) >= nMinAreaSize)
            mono.setTo(next++ % 255 + 1, labels == i);
}

// Dst takes Src's areas (Src's value where Src is nonzero).
AP_API void addArea(unsigned char* puchMonoDst, unsigned char* puchMonoSrc, int nWidth, int nStride, int nHeight)
{
    cv::Mat src = ap::wrap(puchMonoSrc, nWidth, nStride, nHeight);
    src.copyTo(ap::wrap(puchMonoDst, nWidth, nStride, nHeight), src);
}

AP_API void subtractArea(unsigned char* puchMonoDst, unsigned char* puchMonoSrc, int nWidth, int nStride, int nHeight)
{
    ap::wrap(puchMonoDst, nWidth, nStride, nHeight).setTo(0, ap::wrap(puchMonoSrc, nWidth, nStride, nHeight));
}

// The pixels of value nAreaVal to the right of the line start -> end (as the image is shown, y
// down) become nNewAreaFlag.
AP_API void splitArea(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, float fPinStartX, float fPinStartY,
    float fPinEndX, float fPinEndY, int nAreaVal, int nNewAreaFlag)
{
    float dx = fPinEndX - fPinStartX, dy = fPinEndY - fPinStartY;
    for (int y = 0; y < nHeight; y++)
    {
        unsigned char* row = puchFlag + static_cast<long>(y) * nStride;
        for (int x = 0; x < nWidth; x++)
            if (row[x] == nAreaVal && dx * (y - fPinStartY) - dy * (x - fPinStartX) > 0)
                row[x] = static_cast<unsigned char>(nNewAreaFlag);
    }
}
