// Stand-in for Gray8Process.dll: warps in place (rotate, move, scale, transform, distort, flip),
// rotate90, resizing, sub-pictures, and the conversions to a DIB and from a Bayer mosaic.
// Parts moved in from outside the picture are 0.
#include "Gray8Process.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>

namespace
{
    // The forward map p -> c + R(angle) * S * (p - c) + off.
    cv::Matx23d affine(double cx, double cy, double angle, double sx, double sy, double offX, double offY)
    {
        double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a);
        return cv::Matx23d(c * sx, -s * sy, cx + offX - c * sx * cx + s * sy * cy,
                           s * sx, c * sy, cy + offY - s * sx * cx - c * sy * cy);
    }

    // Warps the picture in place by the forward map m (a map without inverse leaves all 0).
    void warp(uchar* puchGray, int nWidth, int nStride, int nHeight, const cv::Matx23d& m, int interpolation)
    {
        cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
        if (std::abs(m(0, 0) * m(1, 1) - m(0, 1) * m(1, 0)) < 1e-12)
        {
            img.setTo(0);
            return;
        }
        cv::warpAffine(img.clone(), img, m, img.size(), interpolation, cv::BORDER_CONSTANT, cv::Scalar(0));
    }

    // The map from sub (u, v) into the picture: the sub's pixel (width / 2, height / 2) lands on
    // the centre, the sub turned by the angle around it.
    cv::Matx23d subMap(int nSubWidth, int nSubHeight, int nCenterX, int nCenterY, float fAngle)
    {
        cv::Matx23d m = affine(0, 0, fAngle, 1, 1, nCenterX, nCenterY);
        m(0, 2) -= m(0, 0) * (nSubWidth / 2) + m(0, 1) * (nSubHeight / 2);
        m(1, 2) -= m(1, 0) * (nSubWidth / 2) + m(1, 1) * (nSubHeight / 2);
        return m;
    }

    void getSub(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                int nCenterX, int nCenterY, float fAngle, int interpolation)
    {
        cv::Mat sub = g8::wrap(puchSubGray, nSubWidth, nSubStride, nSubHeight);
        cv::warpAffine(g8::wrap(puchGray, nWidth, nStride, nHeight), sub, subMap(nSubWidth, nSubHeight, nCenterX, nCenterY, fAngle), sub.size(),
                       interpolation | cv::WARP_INVERSE_MAP, cv::BORDER_CONSTANT, cv::Scalar(0));
    }

    void setSub(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                int nCenterX, int nCenterY, float fAngle, int interpolation)
    {
        // Written where the nearest sub pixel lies inside the sub picture; its edge pixels are
        // interpolated with themselves (replicated), not with black.
        cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), sub = g8::wrap(puchSubGray, nSubWidth, nSubStride, nSubHeight);
        cv::Matx23d m = subMap(nSubWidth, nSubHeight, nCenterX, nCenterY, fAngle);
        cv::Mat moved, covered;
        cv::warpAffine(sub, moved, m, img.size(), interpolation, cv::BORDER_REPLICATE);
        cv::warpAffine(cv::Mat(sub.size(), CV_8UC1, cv::Scalar(255)), covered, m, img.size(), cv::INTER_NEAREST, cv::BORDER_CONSTANT, cv::Scalar(0));
        moved.copyTo(img, covered);
    }

    // OpenCV's demosaicing code for BayerType BGGR 0, RGGB 1, GRBG 2, GBRG 3, named as the
    // PictureFormatTransform stand-in names them.
    int demosaicCode(int type)
    {
        switch (type)
        {
        case 0: return cv::COLOR_BayerBG2BGR;
        case 1: return cv::COLOR_BayerRG2BGR;
        case 2: return cv::COLOR_BayerGR2BGR;
        default: return cv::COLOR_BayerGB2BGR;
        }
    }
}

// Turns by fAngle around (nRotBaseX, nRotBaseY) and scales by fScaleW x fScaleH about it, then
// moves by (nOffX, nOffY).
G8_API void transform(uchar* puchGray, int nWidth, int nStride, int nHeight, int nRotBaseX, int nRotBaseY, float fAngle, int nOffX, int nOffY,
                      float fScaleW, float fScaleH)
{
    warp(puchGray, nWidth, nStride, nHeight, affine(nRotBaseX, nRotBaseY, fAngle, fScaleW, fScaleH, nOffX, nOffY), cv::INTER_LINEAR);
}

// bFast: nearest pixel instead of bilinear.
G8_API void rotate(uchar* puchGray, int nWidth, int nStride, int nHeight, float fCenterX, float fCenterY, float fAngle, bool bFast)
{
    warp(puchGray, nWidth, nStride, nHeight, affine(fCenterX, fCenterY, fAngle, 1, 1, 0, 0), bFast ? cv::INTER_NEAREST : cv::INTER_LINEAR);
}

G8_API void rotateAndMove(uchar* puchGray, int nWidth, int nStride, int nHeight, float fCenterX, float fCenterY, float fAngle, float fMoveX, float fMoveY)
{
    warp(puchGray, nWidth, nStride, nHeight, affine(fCenterX, fCenterY, fAngle, 1, 1, fMoveX, fMoveY), cv::INTER_LINEAR);
}

G8_API void move(uchar* puchGray, int nWidth, int nStride, int nHeight, float fOffX, float fOffY)
{
    warp(puchGray, nWidth, nStride, nHeight, affine(0, 0, 0, 1, 1, fOffX, fOffY), cv::INTER_LINEAR);
}

// Scales the content about the top-left corner; the picture keeps its size.
G8_API void scaleTwoLinear(uchar* puchGray, int nWidth, int nStride, int nHeight, float fScaleW, float fScaleH)
{
    warp(puchGray, nWidth, nStride, nHeight, affine(0, 0, 0, fScaleW, fScaleH, 0, 0), cv::INTER_LINEAR);
}

// The source picture resized bilinearly to the destination's size.
G8_API void scaleTwoLinear2(uchar* pchDestGray, int nWidthDst, int nStrideDst, int nHeightDst, uchar* pchSrcGray, int nWidthSrc, int nStrideSrc, int nHeightSrc)
{
    cv::Mat dst = g8::wrap(pchDestGray, nWidthDst, nStrideDst, nHeightDst);
    cv::resize(g8::wrap(pchSrcGray, nWidthSrc, nStrideSrc, nHeightSrc), dst, dst.size(), 0, 0, cv::INTER_LINEAR);
}

// The source picture resized to the destination's size, shrinking by averaging (a third of the
// size averages 3 x 3 blocks) and enlarging bicubically.
G8_API void scaleWithThreeMutiple(uchar* pchDestGray, int nWidthDst, int nStrideDst, int nHeightDst, uchar* pchSrcGray, int nWidthSrc, int nStrideSrc, int nHeightSrc)
{
    cv::Mat dst = g8::wrap(pchDestGray, nWidthDst, nStrideDst, nHeightDst);
    bool shrink = nWidthDst <= nWidthSrc && nHeightDst <= nHeightSrc;
    cv::resize(g8::wrap(pchSrcGray, nWidthSrc, nStrideSrc, nHeightSrc), dst, dst.size(), 0, 0, shrink ? cv::INTER_AREA : cv::INTER_CUBIC);
}

// dst (nHeight wide, nWidth high) = the picture turned by 90 degrees, clockwise on screen with
// bPositive.
G8_API void rotate90(uchar* puchGraySrc, uchar* puchDst, int nWidth, int nStrideSrc, int nStrideDst, int nHeight, bool bPositive)
{
    cv::Mat dst = g8::wrap(puchDst, nHeight, nStrideDst, nWidth);
    cv::rotate(g8::wrap(puchGraySrc, nWidth, nStrideSrc, nHeight), dst, bPositive ? cv::ROTATE_90_CLOCKWISE : cv::ROTATE_90_COUNTERCLOCKWISE);
}

// bFlipHer: mirrored left to right; otherwise top to bottom.
G8_API void flip(uchar* puchGray, int nWidth, int nStride, int nHeight, bool bFlipHer)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    cv::flip(img.clone(), img, bFlipHer ? 1 : 0);
}

// The whole picture warped (perspective) onto the quadrilateral pnRect: its top-left, top-right,
// bottom-right and bottom-left corners go to the four x, y vertices in that order.
G8_API void distort(uchar* puchGray, int nWidth, int nStride, int nHeight, int* pnRect)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight);
    cv::Point2f from[4] = { { 0, 0 }, { nWidth - 1.0f, 0 }, { nWidth - 1.0f, nHeight - 1.0f }, { 0, nHeight - 1.0f } }, to[4];
    for (int i = 0; i < 4; i++)
        to[i] = cv::Point2f(static_cast<float>(pnRect[i * 2]), static_cast<float>(pnRect[i * 2 + 1]));
    cv::warpPerspective(img.clone(), img, cv::getPerspectiveTransform(from, to), img.size(), cv::INTER_LINEAR, cv::BORDER_CONSTANT, cv::Scalar(0));
}

// The sub picture around (nCenterX, nCenterY) turned by fAngle (bilinear).
G8_API void getSubGray1(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                        int nCenterX, int nCenterY, float fAngle)
{
    getSub(puchGray, nWidth, nStride, nHeight, puchSubGray, nSubWidth, nSubStride, nSubHeight, nCenterX, nCenterY, fAngle, cv::INTER_LINEAR);
}

G8_API void getSubGrayNearest(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                              int nCenterX, int nCenterY, float fAngle)
{
    getSub(puchGray, nWidth, nStride, nHeight, puchSubGray, nSubWidth, nSubStride, nSubHeight, nCenterX, nCenterY, fAngle, cv::INTER_NEAREST);
}

// The sub picture with its top-left corner at (nStartX, nStartY).
G8_API void getSubGray2(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                        int nStartX, int nStartY)
{
    getSub(puchGray, nWidth, nStride, nHeight, puchSubGray, nSubWidth, nSubStride, nSubHeight, nStartX + nSubWidth / 2, nStartY + nSubHeight / 2, 0, cv::INTER_NEAREST);
}

// The sub picture written into the picture centred on (nCenterX, nCenterY), turned by fAngle.
G8_API void setSubGray1(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                        int nCenterX, int nCenterY, float fAngle)
{
    setSub(puchGray, nWidth, nStride, nHeight, puchSubGray, nSubWidth, nSubStride, nSubHeight, nCenterX, nCenterY, fAngle, cv::INTER_LINEAR);
}

G8_API void setSubGrayNearest(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                              int nCenterX, int nCenterY, float fAngle)
{
    setSub(puchGray, nWidth, nStride, nHeight, puchSubGray, nSubWidth, nSubStride, nSubHeight, nCenterX, nCenterY, fAngle, cv::INTER_NEAREST);
}

G8_API void setSubGray2(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                        int nStartX, int nStartY)
{
    cv::Rect rect(nStartX, nStartY, nSubWidth, nSubHeight), inside = rect & cv::Rect(0, 0, nWidth, nHeight);
    if (!inside.empty())
        g8::wrap(puchSubGray, nSubWidth, nSubStride, nSubHeight)(inside - rect.tl()).copyTo(g8::wrap(puchGray, nWidth, nStride, nHeight)(inside));
}

// As setSubGray2, blending the sub picture's edges into the picture: its weight rises from the
// edge over nFadeWidth pixels. bInitDst clears the picture first.
G8_API void setSubGrayWidthFusion(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchSubGray, int nSubWidth, int nSubStride, int nSubHeight,
                                  int nStartX, int nStartY, int nFadeWidth, bool bInitDst)
{
    cv::Mat img = g8::wrap(puchGray, nWidth, nStride, nHeight), sub = g8::wrap(puchSubGray, nSubWidth, nSubStride, nSubHeight);
    if (bInitDst)
        img.setTo(0);
    for (int v = 0; v < nSubHeight; v++)
        for (int u = 0; u < nSubWidth; u++)
        {
            int x = nStartX + u, y = nStartY + v;
            if (x < 0 || y < 0 || x >= nWidth || y >= nHeight)
                continue;
            int edge = std::min(std::min(u, v), std::min(nSubWidth - 1 - u, nSubHeight - 1 - v));
            double w = nFadeWidth > 0 ? std::min(1.0, (edge + 1.0) / (nFadeWidth + 1.0)) : 1.0;
            img.at<uchar>(y, x) = g8::clamp8(w * sub.at<uchar>(v, u) + (1 - w) * img.at<uchar>(y, x));
        }
}

G8_API void Gray8ToDIB(uchar* puchGray, uchar* puchDIB, int nWidth, int nStride8, int nStride24, int nHeight)
{
    cv::Mat dib = g8::wrap(puchDIB, nWidth, nStride24, nHeight, CV_8UC3);
    cv::cvtColor(g8::wrap(puchGray, nWidth, nStride8, nHeight), dib, cv::COLOR_GRAY2BGR);
}

// Demosaiced, then the chosen channels summed (bAddOrAvg, up to 255) or averaged; none chosen: 0.
G8_API void Bayer2Gray(int nType, uchar* puchRAW, int nBytesPerLine, uchar* puchGray, int nBytesPerLineGray, int nWidth, int nHeight,
                       bool bUseR, bool bUseG, bool bUseB, bool bAddOrAvg)
{
    cv::Mat bgr;
    cv::cvtColor(g8::wrap(puchRAW, nWidth, nBytesPerLine, nHeight), bgr, demosaicCode(nType));
    bool use[3] = { bUseB, bUseG, bUseR };
    int used = bUseB + bUseG + bUseR;
    cv::Mat gray = g8::wrap(puchGray, nWidth, nBytesPerLineGray, nHeight);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            const cv::Vec3b& p = bgr.at<cv::Vec3b>(y, x);
            int sum = 0;
            for (int c = 0; c < 3; c++)
                sum += use[c] ? p[c] : 0;
            gray.at<uchar>(y, x) = g8::clamp8(used == 0 ? 0 : bAddOrAvg ? sum : sum / static_cast<double>(used));
        }
}
