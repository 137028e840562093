// Stand-in for AreaProcess.dll: flood fills from gray images, drawing into flag images, listing
// areas with their boxes, and polygons from a magic-stick region.
#include "AreaProcess.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cstdlib>
#include <deque>
#include <vector>

namespace
{
    // Grows the nonzero pixels of flag over gray (4-neighbourhood): a pixel joins with its grown
    // neighbour's flag when its gray differs by at most err from that neighbour (ref < 0) or from ref.
    void grow(const cv::Mat& gray, cv::Mat& flag, int err, int ref)
    {
        std::deque<cv::Point> queue;
        for (int y = 0; y < flag.rows; y++)
            for (int x = 0; x < flag.cols; x++)
                if (flag.at<uchar>(y, x))
                    queue.emplace_back(x, y);
        const cv::Point steps[] = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };
        while (!queue.empty())
        {
            cv::Point p = queue.front();
            queue.pop_front();
            int base = ref < 0 ? gray.at<uchar>(p) : ref;
            for (const cv::Point& s : steps)
            {
                cv::Point q = p + s;
                if (q.x < 0 || q.y < 0 || q.x >= gray.cols || q.y >= gray.rows || flag.at<uchar>(q)
                    || std::abs(gray.at<uchar>(q) - base) > err)
                    continue;
                flag.at<uchar>(q) = flag.at<uchar>(p);
                queue.push_back(q);
            }
        }
    }

    // Pixels within radius r2 and not within r1 get val (r1 < 0: the whole disc).
    void disc(cv::Mat& img, int cx, int cy, int r1, int r2, uchar val)
    {
        for (int y = std::max(0, cy - r2); y <= std::min(img.rows - 1, cy + r2); y++)
            for (int x = std::max(0, cx - r2); x <= std::min(img.cols - 1, cx + r2); x++)
            {
                int d = (x - cx) * (x - cx) + (y - cy) * (y - cy);
                if (d <= r2 * r2 && (r1 < 0 || d >= r1 * r1))
                    img.at<uchar>(y, x) = val;
            }
    }
}

// The flag becomes 255 on the region around (nX, nY) whose gray stays within nError of the
// neighbour it is reached from (bJudgeNeighbour) or of the seed's gray, 0 elsewhere.
AP_API void floodFillByPoint(bool bJudgeNeighbour, unsigned char* puchGray, unsigned char* pchFlag, int nWidth, int nStride, int nHeight,
    int nX, int nY, int nError)
{
    cv::Mat gray = ap::wrap(puchGray, nWidth, nStride, nHeight), flag = ap::wrap(pchFlag, nWidth, nStride, nHeight);
    flag.setTo(0);
    if (nX < 0 || nY < 0 || nX >= nWidth || nY >= nHeight)
        return;
    flag.at<uchar>(nY, nX) = 255;
    grow(gray, flag, nError, bJudgeNeighbour ? -1 : gray.at<uchar>(nY, nX));
}

// The flag's nonzero pixels are seeds; each grows with its value over neighbours within nError.
AP_API void floodFillBySeeds(unsigned char* puchGray, unsigned char* pchFlag, int nWidth, int nStride, int nHeight, int nError)
{
    cv::Mat flag = ap::wrap(pchFlag, nWidth, nStride, nHeight);
    grow(ap::wrap(puchGray, nWidth, nStride, nHeight), flag, nError, -1);
}

// The flag becomes 255 on what is reached from the image border (the back around the objects).
AP_API void floodFillByBound(unsigned char* puchGray, unsigned char* pchFlag, int nWidth, int nStride, int nHeight, int nError)
{
    cv::Mat flag = ap::wrap(pchFlag, nWidth, nStride, nHeight);
    flag.setTo(0);
    cv::rectangle(flag, cv::Rect(0, 0, nWidth, nHeight), cv::Scalar(255));
    grow(ap::wrap(puchGray, nWidth, nStride, nHeight), flag, nError, -1);
}

// Rings: centre x, centre y, start radius, end radius; circles: centre x, centre y, radius.
AP_API void drawRing(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int* pnRingInfo, int nRingNum, unsigned char nVal)
{
    cv::Mat img = ap::wrap(puchGray, nWidth, nStride, nHeight);
    for (int i = 0; i < nRingNum; i++, pnRingInfo += 4)
        disc(img, pnRingInfo[0], pnRingInfo[1], std::min(pnRingInfo[2], pnRingInfo[3]), std::max(pnRingInfo[2], pnRingInfo[3]), nVal);
}

AP_API void drawCircle(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int* pnCircleInfo, int nCircleNum, unsigned char nVal)
{
    cv::Mat img = ap::wrap(puchGray, nWidth, nStride, nHeight);
    for (int i = 0; i < nCircleNum; i++, pnCircleInfo += 3)
        disc(img, pnCircleInfo[0], pnCircleInfo[1], -1, pnCircleInfo[2], nVal);
}

// Rects: x, y, width, height.
AP_API void drawRect(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int* pnRectInfo, int nRectNum, unsigned char nVal)
{
    cv::Mat img = ap::wrap(puchGray, nWidth, nStride, nHeight);
    for (int i = 0; i < nRectNum; i++, pnRectInfo += 4)
        img(cv::Rect(pnRectInfo[0], pnRectInfo[1], pnRectInfo[2], pnRectInfo[3]) & cv::Rect(0, 0, nWidth, nHeight)).setTo(nVal);
}

// Filled polygons; pnVertNum[i] x,y pairs each.
AP_API void drawPoly(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int* pnVerts, int* pnVertNum, int nPolyNum, unsigned char nVal)
{
    cv::Mat img = ap::wrap(puchGray, nWidth, nStride, nHeight);
    std::vector<std::vector<cv::Point>> polys(nPolyNum);
    for (int i = 0; i < nPolyNum; i++)
        for (int j = 0; j < pnVertNum[i]; j++, pnVerts += 2)
            polys[i].emplace_back(pnVerts[0], pnVerts[1]);
    cv::fillPoly(img, polys, cv::Scalar(nVal));
}

// The areas (8-connected) of value nVal inside the mask of nMinAreaSize..nMaxAreaSize pixels
// (nMaxAreaSize <= 0: no limit): x, y, width, height, pixel count each, in scan order, largest
// first (nSortType 1) or smallest first (2). Returns how many were written.
AP_API int getAreas(unsigned char* puchFlag, int nWidth, int nStride, int nHeight, int nMinAreaSize, int nMaxAreaSize,
    int nVal, int nSortType, int* pnAreaBuff, int nBuffLen, unsigned char* puchMask)
{
    cv::Mat flag = ap::wrap(puchFlag, nWidth, nStride, nHeight), labels, stats, centroids;
    int n = cv::connectedComponentsWithStats((flag == nVal) & ap::mask(puchMask, nWidth, nStride, nHeight), labels, stats, centroids, 8);
    std::vector<int> found;
    for (int i = 1; i < n; i++)
        if (ap::inRange(stats.at<int>(i, cv::CC_STAT_AREA), nMinAreaSize, nMaxAreaSize))
            found.push_back(i);
    auto area = [&](int i) { return stats.at<int>(i, cv::CC_STAT_AREA); };
    if (nSortType == 1 || nSortType == 2)
        std::stable_sort(found.begin(), found.end(), [&](int a, int b) { return nSortType == 1 ? area(a) > area(b) : area(a) < area(b); });
    int count = std::min(static_cast<int>(found.size()), nBuffLen / 5);
    for (int k = 0; k < count; k++)
        std::copy_n(stats.ptr<int>(found[k]), 5, pnAreaBuff + k * 5);
    return count;
}

// Minimum-area boxes of the areas (nonzero, 8-connected, inside the mask) of at least nMinAreaSize
// pixels: centre x, centre y, width, height (covering the pixels), angle in degrees (+x towards +y).
AP_API int getMinOutBoxs(unsigned char* puchMono, int nWidth, int nStride, int nHeight, int nMinAreaSize, float* pfBuff, int nBufflen, unsigned char* puchMask)
{
    cv::Mat mono = ap::wrap(puchMono, nWidth, nStride, nHeight), labels, stats, centroids;
    int n = cv::connectedComponentsWithStats((mono != 0) & ap::mask(puchMask, nWidth, nStride, nHeight), labels, stats, centroids, 8);
    std::vector<std::vector<cv::Point>> points(n);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
            points[labels.at<int>(y, x)].emplace_back(x, y);
    int count = 0;
    for (int i = 1; i < n && count < nBufflen / 5; i++)
    {
        if (stats.at<int>(i, cv::CC_STAT_AREA) < nMinAreaSize)
            continue;
        cv::RotatedRect box = cv::minAreaRect(points[i]);
        float* b = pfBuff + 5 * count++;
        b[0] = box.center.x, b[1] = box.center.y, b[2] = box.size.width + 1, b[3] = box.size.height + 1, b[4] = box.angle;
    }
    return count;
}

// Outline of the region around the sample whose gray is within nGrayError of the sample's, with
// successive vertices at least nVertMinDistance apart, as x,y pairs. The polygon is the outer
// border, so holes (nMinHoleArea, bNoHole) do not change it. Returns the vertex count.
AP_API int createPolyByMagicStick(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nSampleX, int nSampleY,
    int nGrayError, int, bool, int nVertMinDistance, int* pnVerts, int nMaxVertsNum)
{
    if (nSampleX < 0 || nSampleY < 0 || nSampleX >= nWidth || nSampleY >= nHeight)
        return 0;
    cv::Mat gray = ap::wrap(puchGray, nWidth, nStride, nHeight), flag = cv::Mat::zeros(nHeight, nWidth, CV_8UC1);
    flag.at<uchar>(nSampleY, nSampleX) = 255;
    grow(gray, flag, nGrayError, gray.at<uchar>(nSampleY, nSampleX));
    std::vector<std::vector<cv::Point>> contours;
    cv::findContours(flag, contours, cv::RETR_EXTERNAL, cv::CHAIN_APPROX_NONE);
    int count = 0;
    for (const cv::Point& p : contours.empty() ? std::vector<cv::Point>() : contours[0])
    {
        if (count == nMaxVertsNum)
            break;
        if (count > 0 && cv::norm(p - cv::Point(pnVerts[2 * count - 2], pnVerts[2 * count - 1])) < nVertMinDistance)
            continue;
        pnVerts[2 * count] = p.x, pnVerts[2 * count + 1] = p.y;
        count++;
    }
    return count;
}

// Drops the vertices of the closed polygon (x,y pairs) that lie within fVertOffsetErr of the
// simplified outline (Douglas-Peucker); the rest move to the front. Returns how many remain.
AP_API int removePolyVerts(int* pnVerts, int nMaxVertsNum, float fVertOffsetErr)
{
    if (nMaxVertsNum < 3)
        return nMaxVertsNum;
    std::vector<cv::Point> poly, kept;
    for (int i = 0; i < nMaxVertsNum; i++)
        poly.emplace_back(pnVerts[2 * i], pnVerts[2 * i + 1]);
    cv::approxPolyDP(poly, kept, fVertOffsetErr, true);
    for (size_t i = 0; i < kept.size(); i++)
        pnVerts[2 * i] = kept[i].x, pnVerts[2 * i + 1] = kept[i].y;
    return static_cast<int>(kept.size());
}
