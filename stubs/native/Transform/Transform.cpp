// Stand-in for Transform.dll, the native library behind 001's Transform: frequency image, local
// contrast, strips along a path or a ring sector, cyclic scroll and border image, on 8-bit gray
// buffers (rows stride bytes apart). Angles are degrees, turning +x towards +y (clockwise on screen).
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <vector>

#define TR_API extern "C" __attribute__((visibility("default")))

namespace
{
    cv::Mat wrap(void* p, int w, int stride, int h, int type = CV_8UC1) { return cv::Mat(h, w, type, p, static_cast<size_t>(stride)); }

    // Local contrast: each pixel against the mean of the 2r+1 pixels around it along x and/or y;
    // bBright keeps how far it stands above the mean, bDark how far below (both: either). bXYAnd
    // takes the smaller of the two directions, else the larger. bBorderCut zeroes the r-pixel border.
    void contrast(cv::Mat img, int r, bool bHer, bool bVer, bool bBright, bool bDark, bool bXYAnd, bool bBorderCut)
    {
        r = std::max(1, r);
        cv::Mat f, out;
        img.convertTo(f, CV_32F);
        auto along = [&](cv::Size k) {
            cv::Mat mean, d;
            cv::blur(f, mean, k, cv::Point(-1, -1), cv::BORDER_REPLICATE);
            d = f - mean;
            cv::Mat up = cv::max(d, 0), down = cv::max(-d, 0);
            if (bBright && bDark)
                return cv::Mat(up + down);
            return bBright ? up : bDark ? down : cv::Mat(cv::Mat::zeros(f.size(), CV_32F));
        };
        cv::Mat h = along(cv::Size(2 * r + 1, 1)), v = along(cv::Size(1, 2 * r + 1));
        if (bHer && bVer)
            out = bXYAnd ? cv::min(h, v) : cv::max(h, v);
        else
            out = bHer ? h : bVer ? v : cv::Mat(cv::Mat::zeros(f.size(), CV_32F));
        if (bBorderCut)
        {
            cv::Mat keep = cv::Mat::zeros(f.size(), CV_8U);
            if (img.cols > 2 * r && img.rows > 2 * r)
                keep(cv::Rect(r, r, img.cols - 2 * r, img.rows - 2 * r)).setTo(255);
            out.setTo(0, keep == 0);
        }
        out.convertTo(img, img.type());
    }
}

// The centred DFT magnitude of a 2^nSizeDeg square picture: fMultiply * ln(1 + |F|), saturated.
TR_API void Gray2Frequency(unsigned char* puchGray, unsigned char* puchFrequencyGray, float fMultiply, int nSizeDeg)
{
    int n = 1 << nSizeDeg, stride = (n + 3) & ~3;
    cv::Mat f, spec, planes[2];
    wrap(puchGray, n, stride, n).convertTo(f, CV_32F);
    cv::dft(f, spec, cv::DFT_COMPLEX_OUTPUT);
    cv::split(spec, planes);
    cv::magnitude(planes[0], planes[1], f);
    cv::log(f + 1, f);
    int c = n / 2;
    cv::Mat shifted(n, n, CV_32F);
    for (int y = 0; y < n; y++)
        for (int x = 0; x < n; x++)
            shifted.at<float>((y + c) % n, (x + c) % n) = f.at<float>(y, x);
    shifted.convertTo(wrap(puchFrequencyGray, n, stride, n), CV_8U, fMultiply);
}

TR_API void GrayToContrast(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bVer, bool bBright, bool bDark, bool bXYAnd, bool bBorderCut)
{
    contrast(wrap(puchGray, nWidth, nStride, nHeight), nRadius, bHer, bVer, bBright, bDark, bXYAnd, bBorderCut);
}

TR_API void Gray16ToContrast(unsigned short* puchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bVer, bool bBright, bool bDark, bool bXYAnd, bool bBorderCut)
{
    contrast(wrap(puchGray, nWidth, nStride, nHeight, CV_16UC1), nRadius, bHer, bVer, bBright, bDark, bXYAnd, bBorderCut);
}

// The band along the polyline afVerts (x, y pairs): the path's whole length spread over the strip's
// width, the strip's rows stepping one pixel along the path's normal (+90 degrees from its
// direction), the path itself on the middle row. Outside the picture is 0.
TR_API void extract2StripByPath(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchGrayDst, int nDstWidth, int nDstStride, int nDstHeight, float* afVerts, int nVertNum)
{
    std::vector<double> at(1, 0.0);
    for (int i = 1; i < nVertNum; i++)
        at.push_back(at.back() + std::hypot(afVerts[2 * i] - afVerts[2 * i - 2], afVerts[2 * i + 1] - afVerts[2 * i - 1]));
    cv::Mat mapX(nDstHeight, nDstWidth, CV_32F), mapY(nDstHeight, nDstWidth, CV_32F);
    size_t seg = 1;
    for (int u = 0; u < nDstWidth; u++)
    {
        double s = at.back() * (nDstWidth > 1 ? u / (nDstWidth - 1.0) : 0.5);
        while (seg + 1 < at.size() && at[seg] < s)
            seg++;
        const float* a = afVerts + 2 * (seg - 1);
        double len = std::max(1e-9, at[seg] - at[seg - 1]), t = (s - at[seg - 1]) / len;
        double tx = (a[2] - a[0]) / len, ty = (a[3] - a[1]) / len;
        for (int v = 0; v < nDstHeight; v++)
        {
            double off = v - (nDstHeight - 1) / 2.0;
            mapX.at<float>(v, u) = static_cast<float>(a[0] + t * (a[2] - a[0]) - ty * off);
            mapY.at<float>(v, u) = static_cast<float>(a[1] + t * (a[3] - a[1]) + tx * off);
        }
    }
    cv::remap(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchGrayDst, nDstWidth, nDstStride, nDstHeight), mapX, mapY,
              cv::INTER_LINEAR, cv::BORDER_CONSTANT, cv::Scalar(0));
}

// The ring sector unwrapped: columns run from fStartAngle to fEndAngle (from the end angle back
// when !bLeftToRight), rows from fStartRadius (top) to fEndRadius (bFlip: the other way). No CUDA.
TR_API void SectorSpread(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchGrayDst, int nWidthDst, int nStrideDst, int nHeightDst,
                         float fCenX, float fCenY, float fStartRadius, float fEndRadius, float fStartAngle, float fEndAngle, bool bLeftToRight, bool bFlip, bool bUseCuda)
{
    cv::Mat mapX(nHeightDst, nWidthDst, CV_32F), mapY(nHeightDst, nWidthDst, CV_32F);
    for (int v = 0; v < nHeightDst; v++)
    {
        double fv = nHeightDst > 1 ? v / (nHeightDst - 1.0) : 0.5;
        double r = fStartRadius + (fEndRadius - fStartRadius) * (bFlip ? 1 - fv : fv);
        for (int u = 0; u < nWidthDst; u++)
        {
            double fu = nWidthDst > 1 ? u / (nWidthDst - 1.0) : 0.5;
            double a = (fStartAngle + (fEndAngle - fStartAngle) * (bLeftToRight ? fu : 1 - fu)) * CV_PI / 180;
            mapX.at<float>(v, u) = static_cast<float>(fCenX + r * std::cos(a));
            mapY.at<float>(v, u) = static_cast<float>(fCenY + r * std::sin(a));
        }
    }
    cv::remap(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchGrayDst, nWidthDst, nStrideDst, nHeightDst), mapX, mapY,
              cv::INTER_LINEAR, cv::BORDER_CONSTANT, cv::Scalar(0));
}

// Cyclic shift by nScrollPix pixels, right (or down with bVer) for positive values.
TR_API void scrollWithRotation(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nScrollPix, bool bVer)
{
    cv::Mat img = wrap(puchGray, nWidth, nStride, nHeight), copy = img.clone();
    int n = bVer ? nHeight : nWidth;
    if (n <= 0)
        return;
    int k = ((nScrollPix % n) + n) % n;
    for (int i = 0; i < n; i++)
    {
        int j = (i + k) % n;
        if (bVer)
            copy.row(i).copyTo(img.row(j));
        else
            copy.col(i).copyTo(img.col(j));
    }
}

// Border (edge) image in place: nOperator 1 Laplacian, 2 Scharr, otherwise Sobel; for the
// gradients (|gx| + |gy|) / 2, saturated.
TR_API void findBorderGray(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nOperator)
{
    cv::Mat img = wrap(puchGray, nWidth, nStride, nHeight), gx, gy;
    if (nOperator == 1)
    {
        cv::Laplacian(img, gx, CV_16S);
        cv::convertScaleAbs(gx, img);
        return;
    }
    if (nOperator == 2)
    {
        cv::Scharr(img, gx, CV_16S, 1, 0);
        cv::Scharr(img, gy, CV_16S, 0, 1);
    }
    else
    {
        cv::Sobel(img, gx, CV_16S, 1, 0);
        cv::Sobel(img, gy, CV_16S, 0, 1);
    }
    cv::convertScaleAbs(gx, gx);
    cv::convertScaleAbs(gy, gy);
    cv::addWeighted(gx, 0.5, gy, 0.5, 0, img);
}
