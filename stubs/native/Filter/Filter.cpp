// Stand-in for Filter.dll, the native filter library behind 001's Filter: the 27 entry points its
// DllInterface declares, with its arguments (bools are one byte). Every filter works in place. Gray
// images are 8-bit (the *16 ones 16-bit) with the stride given; colour ones are 24-bit B,G,R DIBs
// whose rows are padded to 4 bytes. Masks are 8-bit, nonzero = filtered, a null mask = the whole
// image; the gray calls pass no mask stride, so their mask rows are padded to 4 bytes too. A
// radius r means a (2r+1)-pixel window; Gaussians reach 3 sigma (the Fast ones 2 sigma).
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <opencv2/ximgproc.hpp>
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <functional>
#include <queue>
#include <vector>

#define FILTER_API extern "C" __attribute__((visibility("default")))

typedef unsigned char uchar;

namespace
{
    int aligned(int bytes) { return (bytes + 3) & ~3; }

    cv::Mat wrap(void* p, int w, int stride, int h, int type) { return cv::Mat(h, w, type, p, stride); }

    cv::Mat dib(void* p, int w, int h) { return wrap(p, w, aligned(w * 3), h, CV_8UC3); }

    // Runs f on a copy of the image and writes the result back where the mask is set.
    void masked(cv::Mat image, const uchar* mask, int maskStride, const std::function<void(cv::Mat&)>& f)
    {
        cv::Mat out = image.clone();
        f(out);
        if (mask)
            out.copyTo(image, wrap(const_cast<uchar*>(mask), image.cols, maskStride, image.rows, CV_8UC1));
        else
            out.copyTo(image);
    }

    void gray8(uchar* p, int w, int stride, int h, const uchar* mask, const std::function<void(cv::Mat&)>& f)
    {
        masked(wrap(p, w, stride, h, CV_8UC1), mask, aligned(w), f);
    }

    void colour(uchar* p, int w, int h, int maskStride, const uchar* mask, const std::function<void(cv::Mat&)>& f)
    {
        masked(dib(p, w, h), mask, maskStride, f);
    }

    void gaussian(cv::Mat& m, float sigma, bool her, bool ver, double reach)
    {
        if (sigma <= 0)
            return;
        int k = 2 * static_cast<int>(std::ceil(reach * sigma)) + 1;
        cv::GaussianBlur(m.clone(), m, cv::Size(her ? k : 1, ver ? k : 1), sigma, sigma, cv::BORDER_REPLICATE);
    }

    void box(cv::Mat& m, int r)
    {
        if (r > 0)
            cv::blur(m.clone(), m, cv::Size(2 * r + 1, 2 * r + 1), cv::Point(-1, -1), cv::BORDER_REPLICATE);
    }

    // Largest (dilate) or smallest value in a window as wide as bHer and as high as bVer allow.
    void extreme(cv::Mat& m, int r, bool her, bool ver, bool max)
    {
        cv::Mat k = cv::getStructuringElement(cv::MORPH_RECT, cv::Size(her ? 2 * r + 1 : 1, ver ? 2 * r + 1 : 1));
        if (max)
            cv::dilate(m.clone(), m, k);
        else
            cv::erode(m.clone(), m, k);
    }

    // Median over a (2rx+1) x (2ry+1) window. With cut the window is cut at the image's edge;
    // without it pixels whose window leaves the image keep their values.
    template <typename T> void median(cv::Mat& m, int rx, int ry, bool cut)
    {
        cv::Mat src = m.clone();
        std::vector<T> v;
        for (int y = 0; y < m.rows; y++)
            for (int x = 0; x < m.cols; x++)
            {
                int x0 = x - rx, x1 = x + rx, y0 = y - ry, y1 = y + ry;
                if (!cut && (x0 < 0 || y0 < 0 || x1 >= m.cols || y1 >= m.rows))
                    continue;
                v.clear();
                for (int j = std::max(0, y0); j <= std::min(m.rows - 1, y1); j++)
                    for (int i = std::max(0, x0); i <= std::min(m.cols - 1, x1); i++)
                        v.push_back(src.at<T>(j, i));
                std::nth_element(v.begin(), v.begin() + v.size() / 2, v.end());
                m.at<T>(y, x) = v[v.size() / 2];
            }
    }

    // Weighted least squares smoothing (weights lambda / (|grad log I|^alpha + 1e-4) between
    // neighbours), solved by nIterateTimes Gauss-Seidel sweeps; the detail (image - smoothed) is
    // then scaled by fEnhanceRatio.
    void wls(cv::Mat& m, float alpha, float lambda, float ratio, int iterations)
    {
        std::vector<cv::Mat> channels;
        cv::split(m, channels);
        for (cv::Mat& c : channels)
        {
            cv::Mat g, l;
            c.convertTo(g, CV_32F);
            cv::log(g + 1, l);
            int w = g.cols, h = g.rows;
            cv::Mat wx(h, w, CV_32F, cv::Scalar(0)), wy(h, w, CV_32F, cv::Scalar(0)), u = g.clone();
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    if (x + 1 < w)
                        wx.at<float>(y, x) = lambda / (std::pow(std::fabs(l.at<float>(y, x + 1) - l.at<float>(y, x)), alpha) + 1e-4f);
                    if (y + 1 < h)
                        wy.at<float>(y, x) = lambda / (std::pow(std::fabs(l.at<float>(y + 1, x) - l.at<float>(y, x)), alpha) + 1e-4f);
                }
            for (int it = 0; it < std::max(1, iterations); it++)
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        float num = g.at<float>(y, x), den = 1, a;
                        if (x > 0) { a = wx.at<float>(y, x - 1); num += a * u.at<float>(y, x - 1); den += a; }
                        if (x + 1 < w) { a = wx.at<float>(y, x); num += a * u.at<float>(y, x + 1); den += a; }
                        if (y > 0) { a = wy.at<float>(y - 1, x); num += a * u.at<float>(y - 1, x); den += a; }
                        if (y + 1 < h) { a = wy.at<float>(y, x); num += a * u.at<float>(y + 1, x); den += a; }
                        u.at<float>(y, x) = num / den;
                    }
            cv::Mat out = u + ratio * (g - u);
            out.convertTo(c, CV_8U);
        }
        cv::merge(channels, m);
    }

    // Richardson-Lucy deconvolution with a Gaussian of the radius (sigma = radius / 2); each
    // correction factor is raised to fEta.
    void lucy(cv::Mat& m, float eta, int r, int iterations)
    {
        if (r < 1)
            return;
        cv::Size k(2 * r + 1, 2 * r + 1);
        double sigma = r / 2.0;
        cv::Mat g, u, b, c;
        m.convertTo(g, CV_32F, 1, 1);
        u = g.clone();
        for (int it = 0; it < iterations; it++)
        {
            cv::GaussianBlur(u, b, k, sigma, sigma, cv::BORDER_REPLICATE);
            cv::divide(g, cv::max(b, 1e-3), b);
            cv::GaussianBlur(b, c, k, sigma, sigma, cv::BORDER_REPLICATE);
            cv::pow(c, eta, c);
            u = u.mul(c);
        }
        u.convertTo(m, CV_8U, 1, -1);
    }

    // Amoeba median: the median of the pixels whose cheapest 4-connected path, each step costing
    // 1 + fLemda * contrast (largest channel difference), costs at most the radius and sums at
    // most fMaxSumContrast of contrast.
    void amoeba(cv::Mat& m, int r, float maxSum, float lambda)
    {
        if (r < 1)
            return;
        cv::Mat src = m.clone();
        int cn = m.channels(), side = 2 * r + 1;
        std::vector<float> cost(side * side), sum(side * side);
        std::vector<int> inside;
        std::vector<uchar> values;
        typedef std::pair<float, int> Item;
        for (int y = 0; y < m.rows; y++)
            for (int x = 0; x < m.cols; x++)
            {
                std::fill(cost.begin(), cost.end(), 1e30f);
                std::priority_queue<Item, std::vector<Item>, std::greater<Item>> queue;
                int centre = r * side + r;
                cost[centre] = sum[centre] = 0;
                queue.push(Item(0, centre));
                inside.clear();
                while (!queue.empty())
                {
                    Item top = queue.top();
                    queue.pop();
                    if (top.first > cost[top.second])
                        continue;
                    inside.push_back(top.second);
                    int cx = top.second % side, cy = top.second / side;
                    const uchar* p = src.ptr<uchar>(y + cy - r) + (x + cx - r) * cn;
                    const int step[4][2] = { { 1, 0 }, { -1, 0 }, { 0, 1 }, { 0, -1 } };
                    for (const auto& s : step)
                    {
                        int nx = cx + s[0], ny = cy + s[1], ix = x + nx - r, iy = y + ny - r;
                        if (nx < 0 || ny < 0 || nx >= side || ny >= side || ix < 0 || iy < 0 || ix >= m.cols || iy >= m.rows)
                            continue;
                        const uchar* q = src.ptr<uchar>(iy) + ix * cn;
                        float contrast = 0;
                        for (int c = 0; c < cn; c++)
                            contrast = std::max(contrast, std::fabs(float(q[c]) - p[c]));
                        float c1 = top.first + 1 + lambda * contrast, s1 = sum[top.second] + contrast;
                        int n = ny * side + nx;
                        if (c1 <= r && s1 <= maxSum && c1 < cost[n])
                        {
                            cost[n] = c1;
                            sum[n] = s1;
                            queue.push(Item(c1, n));
                        }
                    }
                }
                for (int c = 0; c < cn; c++)
                {
                    values.clear();
                    for (int n : inside)
                        values.push_back(src.ptr<uchar>(y + n / side - r)[(x + n % side - r) * cn + c]);
                    std::nth_element(values.begin(), values.begin() + values.size() / 2, values.end());
                    m.ptr<uchar>(y)[x * cn + c] = values[values.size() / 2];
                }
            }
    }
}

/*************************************** 8-bit gray ***************************************/

FILTER_API void EnhanceWlsFilterGray(uchar* puchGray, int nWidth, int nStride, int nHeight, float fAlpha, float fLamda, float fEnhanceRatio, int nIterateTimes, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { wls(m, fAlpha, fLamda, fEnhanceRatio, nIterateTimes); });
}

FILTER_API void LRWithGaussianGray(uchar* puchGray, int nWidth, int nStride, int nHeight, float fEta, int nRadius, int nIterateTimes, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { lucy(m, fEta, nRadius, nIterateTimes); });
}

// Median of each pixel and its two neighbours in its column (MidValCol) or row (MidValRow).
FILTER_API void MidValCol(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { median<uchar>(m, 0, 1, true); });
}

FILTER_API void MidValRow(uchar* puchGray, int nWidth, int nStride, int nHeight, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { median<uchar>(m, 1, 0, true); });
}

FILTER_API void AmoebaGray(uchar* puchGray, int nWidth, int nStride, int nHeight, int nRadius, float fMaxSumContrast, float fLemda, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { amoeba(m, nRadius, fMaxSumContrast, fLemda); });
}

// Mean of the window.
FILTER_API void FastBlurGray(uchar* puchGray, int nWidth, int nStride, int nHeight, int nRadius, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { box(m, nRadius); });
}

FILTER_API void GaussianSmoothGrayFast(uchar* puchGray, int nWidth, int nStride, int nHeight, float fSigma, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, true, true, 2); });
}

FILTER_API void GaussianSmoothGray(uchar* puchGray, int nWidth, int nStride, int nHeight, float fSigma, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, true, true, 3); });
}

// Along rows (bHer) and/or columns (bVer) only.
FILTER_API void GaussianSmoothGrayExt(uchar* puchGray, int nWidth, int nStride, int nHeight, float fSigma, bool bHer, bool bVer, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, bHer, bVer, 3); });
}

// Window of 2r+1 along rows (bHer) and/or columns (bVer).
FILTER_API void MaxValueGray(uchar* pchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bVer, uchar* puchMask)
{
    gray8(pchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { extreme(m, nRadius, bHer, bVer, true); });
}

FILTER_API void MinValueGray(uchar* pchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bVer, uchar* puchMask)
{
    gray8(pchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { extreme(m, nRadius, bHer, bVer, false); });
}

// The max filter, then the min filter (a closing: dark gaps narrower than the window fill).
FILTER_API void MaxMinGray(uchar* pchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bVer, uchar* puchMask)
{
    gray8(pchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { extreme(m, nRadius, bHer, bVer, true); extreme(m, nRadius, bHer, bVer, false); });
}

// Square window, cut at the image's edge.
FILTER_API void MiddleValueGray(uchar* pchGray, int nWidth, int nStride, int nHeight, int nRadius, uchar* puchMask)
{
    gray8(pchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { median<uchar>(m, nRadius, nRadius, true); });
}

// Along rows (bHer) or columns; see median for bBorderCut.
FILTER_API void MiddleValueGrayExt(uchar* pchGray, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bBorderCut, uchar* puchMask)
{
    gray8(pchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { median<uchar>(m, bHer ? nRadius : 0, bHer ? 0 : nRadius, bBorderCut); });
}

// The 16-bit pair: the same medians on 16-bit samples (001's wrappers never get here under Mono,
// which has no 16-bit gray bitmaps).
FILTER_API void MiddleValueGray16(uchar* pchGray16, int nWidth, int nStride, int nHeight, int nRadius, uchar* puchMask, int nStrideMask)
{
    masked(wrap(pchGray16, nWidth, nStride, nHeight, CV_16UC1), puchMask, nStrideMask, [&](cv::Mat& m) { median<uint16_t>(m, nRadius, nRadius, true); });
}

FILTER_API void MiddleValueGray16Ext(uchar* pchGray16, int nWidth, int nStride, int nHeight, int nRadius, bool bHer, bool bBorderCut, uchar* puchMask, int nStrideMask)
{
    masked(wrap(pchGray16, nWidth, nStride, nHeight, CV_16UC1), puchMask, nStrideMask,
           [&](cv::Mat& m) { median<uint16_t>(m, bHer ? nRadius : 0, bHer ? 0 : nRadius, bBorderCut); });
}

// Edge-preserving guided filter, the image guiding itself; fErr is the epsilon on 0..255 values.
FILTER_API void GuidedFilter(uchar* puchGray, int nWidth, int nStride, int nHeight, int nRadius, float fErr, uchar* puchMask)
{
    gray8(puchGray, nWidth, nStride, nHeight, puchMask, [&](cv::Mat& m) { cv::ximgproc::guidedFilter(m.clone(), m.clone(), m, nRadius, fErr); });
}

// Band pass on a 2^nSizeDeg square: frequencies (cycles per side) below fNoPassRadius or above
// fPassRadius are removed.
FILTER_API void FrequencyFilter(uchar* puchGray, int nSizeDeg, float fNoPassRadius, float fPassRadius)
{
    int n = 1 << nSizeDeg;
    cv::Mat image = wrap(puchGray, n, aligned(n), n, CV_8UC1), f, out;
    image.convertTo(f, CV_32F);
    cv::dft(f, f, cv::DFT_COMPLEX_OUTPUT);
    for (int y = 0; y < n; y++)
        for (int x = 0; x < n; x++)
        {
            double r = std::hypot(std::min(x, n - x), std::min(y, n - y));
            if (r < fNoPassRadius || r > fPassRadius)
                f.at<cv::Vec2f>(y, x) = cv::Vec2f(0, 0);
        }
    cv::dft(f, out, cv::DFT_INVERSE | cv::DFT_SCALE | cv::DFT_REAL_OUTPUT);
    out.convertTo(image, CV_8U);
}

// Cubic B-spline smoothing: the kernel (1 4 1) / 6 along rows and columns.
FILTER_API void BSpline(uchar* puchGray, int nWidth, int nStride, int nHeight)
{
    cv::Mat image = wrap(puchGray, nWidth, nStride, nHeight, CV_8UC1), k = (cv::Mat_<float>(3, 1) << 1 / 6.f, 4 / 6.f, 1 / 6.f);
    cv::sepFilter2D(image.clone(), image, -1, k, k, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
}

/*************************************** 24-bit colour ***************************************/

FILTER_API void MiddleValue(uchar* puchDIB, int nWidth, int nHeight, int nRadius, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { if (nRadius > 0) cv::medianBlur(m.clone(), m, 2 * nRadius + 1); });
}

FILTER_API void EnhanceWlsFilter(uchar* puchDIB, int nWidth, int nHeight, float fAlpha, float fLamda, float fEnhanceRatio, int nIterateTimes, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { wls(m, fAlpha, fLamda, fEnhanceRatio, nIterateTimes); });
}

FILTER_API void LRWithGaussian(uchar* puchDIB, int nWidth, int nHeight, float fEta, int nRadius, int nIterateTimes, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { lucy(m, fEta, nRadius, nIterateTimes); });
}

FILTER_API void Amoeba(uchar* puchDIB, int nWidth, int nHeight, int nRadius, float fMaxSumContrast, float fLemda, int nStrideMask, uchar* pchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, pchMask, [&](cv::Mat& m) { amoeba(m, nRadius, fMaxSumContrast, fLemda); });
}

FILTER_API void FastBlur(uchar* puchDIB, int nWidth, int nHeight, int nRadius, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { box(m, nRadius); });
}

FILTER_API void GaussianSmooth(uchar* puchDIB, int nWidth, int nHeight, float fSigma, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, true, true, 3); });
}

FILTER_API void GaussianSmoothFast(uchar* puchDIB, int nWidth, int nHeight, float fSigma, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, true, true, 2); });
}

FILTER_API void GaussianSmoothExt(uchar* puchDIB, int nWidth, int nHeight, float fSigma, bool bHer, bool bVer, int nStrideMask, uchar* puchMask)
{
    colour(puchDIB, nWidth, nHeight, nStrideMask, puchMask, [&](cv::Mat& m) { gaussian(m, fSigma, bHer, bVer, 3); });
}
