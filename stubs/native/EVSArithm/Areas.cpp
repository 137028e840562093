// Stand-in for EVSArithm.dll: connected areas of a gray range, the minimum bounding box of an
// object, and copying sub-images out of and into a picture.
#include "EVSArithm.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    struct Area
    {
        int minX = INT32_MAX, minY = INT32_MAX, maxX = -1, maxY = -1, size = 0;
        bool atBorder = false;
    };

    // A new image with the bright parts of img grown by `by` pixels in every direction.
    cv::Mat dilated(const cv::Mat& img, int by)
    {
        cv::Mat out;
        cv::dilate(img, out, cv::getStructuringElement(cv::MORPH_RECT, cv::Size(2 * by + 1, 2 * by + 1)));
        return out;
    }
}

// Finds the connected areas (8-neighbourhood) of pixels >= nThreshold (bFindWhite) or
// <= nThreshold (otherwise) inside the ROI and outside the mask (mask pixels != 0 are blocked;
// the blocked part grows by nMaskExpand pixels first). Pixels closer than nMergeDist belong to one
// area. With bExcludeBorder, areas touching the image edge or the outside of the ROI/mask are
// dropped. Areas of nMinSize..nMaxSize pixels (nMaxSize <= 0: no upper limit) are written largest
// first as x, y, w, h, size (five ints each) into pnAreaInfo; returns how many were written.
EVS_API int getAreas(unsigned char* gray, int nWidth, int nStride, int nHeight,
                     int nThreshold, bool bFindWhite, int nMinSize, int nMaxSize, int nMergeDist,
                     bool bExcludeBorder, const int* pnROI, int nROIPointCount, bool bFirstDim, bool bClip,
                     unsigned char* mask, int nMaskExpand, int* pnAreaInfo, int nAreaInfoLen)
{
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat valid = evs::roiMask(img.size(), pnROI, nROIPointCount, bFirstDim, bClip);
    if (mask != nullptr)
    {
        cv::Mat blocked = evs::wrap(mask, nWidth, nStride, nHeight) != 0;
        valid.setTo(0, nMaskExpand > 0 ? dilated(blocked, nMaskExpand) : blocked);
    }

    cv::Mat on = bFindWhite ? (img >= nThreshold) : (img <= nThreshold);
    on &= valid;
    cv::Mat joined = on;
    if (nMergeDist > 0)
        joined = dilated(on, nMergeDist);
    cv::Mat labels;
    int labelCount = cv::connectedComponents(joined, labels, 8, CV_32S);

    std::vector<Area> areas(labelCount);
    for (int y = 0; y < nHeight; y++)
    {
        for (int x = 0; x < nWidth; x++)
        {
            if (!on.at<unsigned char>(y, x))
                continue;
            Area& a = areas[labels.at<int>(y, x)];
            a.minX = std::min(a.minX, x);
            a.maxX = std::max(a.maxX, x);
            a.minY = std::min(a.minY, y);
            a.maxY = std::max(a.maxY, y);
            a.size++;
            if (x == 0 || y == 0 || x == nWidth - 1 || y == nHeight - 1 ||
                !valid.at<unsigned char>(y - 1, x) || !valid.at<unsigned char>(y + 1, x) ||
                !valid.at<unsigned char>(y, x - 1) || !valid.at<unsigned char>(y, x + 1))
                a.atBorder = true;
        }
    }

    std::vector<Area> found;
    for (int i = 1; i < labelCount; i++)
    {
        const Area& a = areas[i];
        if (a.size == 0 || a.size < nMinSize || (nMaxSize > 0 && a.size > nMaxSize) || (bExcludeBorder && a.atBorder))
            continue;
        found.push_back(a);
    }
    std::stable_sort(found.begin(), found.end(), [](const Area& a, const Area& b) { return a.size > b.size; });

    int count = std::min(static_cast<int>(found.size()), nAreaInfoLen / 5);
    for (int i = 0; i < count; i++)
    {
        int* p = pnAreaInfo + i * 5;
        p[0] = found[i].minX;
        p[1] = found[i].minY;
        p[2] = found[i].maxX - found[i].minX + 1;
        p[3] = found[i].maxY - found[i].minY + 1;
        p[4] = found[i].size;
    }
    return count;
}

// Minimum-area rotated box around the object pixels (above Otsu's threshold, or below it with
// bBlackObject). pfBox receives centre x, centre y, width, height and angle in degrees (the width
// side turned clockwise on screen from the x axis, in (-45, 45], so that an upright object keeps
// its width along x). Returns false when there is no object.
EVS_API bool getMinOutBox(unsigned char* gray, int nWidth, int nStride, int nHeight, bool bBlackObject, float* pfBox)
{
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat object;
    cv::threshold(img, object, 0, 255, (bBlackObject ? cv::THRESH_BINARY_INV : cv::THRESH_BINARY) | cv::THRESH_OTSU);
    std::vector<cv::Point> points;
    cv::findNonZero(object, points);
    if (points.empty() || static_cast<int>(points.size()) == nWidth * nHeight)
        return false;
    cv::RotatedRect box = cv::minAreaRect(points);
    if (box.angle > 45)
    {
        box.angle -= 90;
        std::swap(box.size.width, box.size.height);
    }
    pfBox[0] = box.center.x;
    pfBox[1] = box.center.y;
    pfBox[2] = box.size.width;
    pfBox[3] = box.size.height;
    pfBox[4] = box.angle;
    return true;
}

// Copies the nSubWidth x nSubHeight rectangle centred on (fCenX, fCenY) (pixel centres at integer
// coordinates) and turned by fAngle degrees (clockwise on screen) into sub; pixels outside the
// picture become 0. nChannels bytes a pixel in both pictures.
EVS_API void getSub(unsigned char* src, int nWidth, int nStride, int nHeight, int nChannels,
                    unsigned char* sub, int nSubWidth, int nSubStride, int nSubHeight,
                    float fCenX, float fCenY, float fAngle)
{
    cv::Mat from = evs::wrap(src, nWidth, nStride, nHeight, nChannels);
    cv::Mat to = evs::wrap(sub, nSubWidth, nSubStride, nSubHeight, nChannels);
    double left = fCenX - (nSubWidth - 1) / 2.0, top = fCenY - (nSubHeight - 1) / 2.0;
    if (fAngle == 0 && left == std::floor(left) && top == std::floor(top))
    {
        // Plain copy of the part inside the picture.
        to.setTo(cv::Scalar::all(0));
        cv::Rect rect(static_cast<int>(left), static_cast<int>(top), nSubWidth, nSubHeight);
        cv::Rect inside = rect & cv::Rect(0, 0, nWidth, nHeight);
        if (!inside.empty())
            from(inside).copyTo(to(inside - rect.tl()));
        return;
    }
    // sub (u, v) samples src at centre + R(angle) * ((u, v) - sub centre).
    double a = fAngle * CV_PI / 180, c = std::cos(a), s = std::sin(a);
    double cu = (nSubWidth - 1) / 2.0, cv0 = (nSubHeight - 1) / 2.0;
    cv::Matx23d m(c, -s, fCenX - c * cu + s * cv0,
                  s, c, fCenY - s * cu - c * cv0);
    cv::warpAffine(from, to, m, to.size(), cv::INTER_LINEAR | cv::WARP_INVERSE_MAP, cv::BORDER_CONSTANT, cv::Scalar::all(0));
}

// Copies sub into dst with its top-left corner at (nX, nY), clipped to dst.
EVS_API void setSub(unsigned char* dst, int nWidth, int nStride, int nHeight, int nChannels,
                    unsigned char* sub, int nSubWidth, int nSubStride, int nSubHeight, int nX, int nY)
{
    cv::Mat to = evs::wrap(dst, nWidth, nStride, nHeight, nChannels);
    cv::Mat from = evs::wrap(sub, nSubWidth, nSubStride, nSubHeight, nChannels);
    cv::Rect rect(nX, nY, nSubWidth, nSubHeight);
    cv::Rect inside = rect & cv::Rect(0, 0, nWidth, nHeight);
    if (!inside.empty())
        from(inside - rect.tl()).copyTo(to(inside));
}
