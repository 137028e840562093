// Stand-in for Measure.dll, 001's caliper measuring library (Library/Measure.cs): edge points
// found on gray profiles scanned across a rotated rectangle (lines), along the rays of a ring
// (circles) or along its arcs (angles), and fitted by least squares.
// A profile is the mean of the scan lines of one segment, sampled every pixel (bilinear). Its edge
// strength at t is p(t+k) - p(t-k), k half the denoise width (at least 1): an edge is a local
// extreme at least nContrastThreshold strong; nDarkToBright 1 wants rising, 0 falling, other values
// either; nScanType 0 takes the first, 1 the strongest, 2 the last; nSubPixDeg > 0 refines it by a
// parabola. Segments without an edge get x = -1 in pfVerts. The "Auto" searches try contrasts from
// a quarter to most of the strongest edge and keep the fit of least deviation, if below *pfMinDev
// (any when it is 0 or less). Angles are degrees, +x towards +y (image axes).
// GeneralGauge3D takes a 16-bit depth image, which Mono cannot make: it only marks its results NaN.
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <functional>
#include <limits>
#include <vector>

#define MEASURE_API extern "C" __attribute__((visibility("default")))

namespace
{
    const float kPi = 3.14159265f;
    typedef std::function<cv::Point2f(int seg, float frac, float t)> At;

    struct Img
    {
        const unsigned char* p; int w, s, h;
        float px(int x, int y) const { return p[static_cast<long>(y) * s + x]; }
        float at(cv::Point2f q) const
        {
            float x = std::min(std::max(q.x, 0.f), w - 1.f), y = std::min(std::max(q.y, 0.f), h - 1.f);
            int x0 = static_cast<int>(x), y0 = static_cast<int>(y), x1 = std::min(x0 + 1, w - 1), y1 = std::min(y0 + 1, h - 1);
            float fx = x - x0, fy = y - y0;
            return (px(x0, y0) * (1 - fx) + px(x1, y0) * fx) * (1 - fy) + (px(x0, y1) * (1 - fx) + px(x1, y1) * fx) * fy;
        }
    };

    // The profiles of nSeg segments, each the mean of `lines` scan lines at = at(seg, frac, t).
    std::vector<std::vector<float>> profiles(const Img& im, int nSeg, int lines, int n, const At& at)
    {
        lines = std::max(lines, 1);
        std::vector<std::vector<float>> prof(nSeg, std::vector<float>(std::max(n, 0), 0.f));
        for (int i = 0; i < nSeg; i++)
            for (int j = 0; j < lines; j++)
                for (int t = 0; t < n; t++)
                    prof[i][t] += im.at(at(i, (j + 0.5f) / lines, static_cast<float>(t))) / lines;
        return prof;
    }

    float strength(const std::vector<float>& p, int t, int k, int dtb)
    {
        if (t < k || t + k >= static_cast<int>(p.size()))
            return 0;
        float g = p[t + k] - p[t - k];
        return dtb == 1 ? g : dtb == 0 ? -g : std::fabs(g);
    }

    // The edge of one profile as described at the top, or -1.
    float findEdge(const std::vector<float>& p, int k, float contrast, int dtb, int scanType, int subPix)
    {
        int best = -1;
        for (int t = k; t + k < static_cast<int>(p.size()); t++)
        {
            float v = strength(p, t, k, dtb);
            if (v < std::max(contrast, 1e-3f) || v < strength(p, t - 1, k, dtb) || v <= strength(p, t + 1, k, dtb))
                continue;
            if (best < 0 || scanType == 2 || (scanType == 1 && v > strength(p, best, k, dtb)))
                best = t;
            if (scanType != 1 && scanType != 2)
                break;
        }
        if (best < 0 || subPix <= 0)
            return static_cast<float>(best);
        float a = strength(p, best - 1, k, dtb), b = strength(p, best, k, dtb), c = strength(p, best + 1, k, dtb);
        float d = a - 2 * b + c;
        return best + (d < 0 ? std::min(0.5f, std::max(-0.5f, (a - c) / (2 * d))) : 0.f);
    }

    // Edge points of all segments into pfVerts (x -1 where none); returns how many were found.
    int edges(const std::vector<std::vector<float>>& prof, const At& at, int k, float contrast, int dtb, int scanType, int subPix, float* pfVerts)
    {
        int found = 0;
        for (size_t i = 0; i < prof.size(); i++)
        {
            float t = findEdge(prof[i], k, contrast, dtb, scanType, subPix);
            cv::Point2f q = at(static_cast<int>(i), 0.5f, t);
            pfVerts[i * 2] = t < 0 ? -1.f : q.x;
            pfVerts[i * 2 + 1] = t < 0 ? -1.f : q.y;
            found += t >= 0;
        }
        return found;
    }

    float strongest(const std::vector<std::vector<float>>& prof, int k, int dtb)
    {
        float m = 0;
        for (const auto& p : prof)
            for (int t = 0; t < static_cast<int>(p.size()); t++)
                m = std::max(m, strength(p, t, k, dtb));
        return m;
    }

    std::vector<cv::Point2f> valid(const float* pfVerts, int n)
    {
        std::vector<cv::Point2f> pts;
        for (int i = 0; i < n; i++)
            if (pfVerts[i * 2] >= 0)
                pts.emplace_back(pfVerts[i * 2], pfVerts[i * 2 + 1]);
        return pts;
    }

    // Least-squares circle (x² + y² + Dx + Ey + F = 0) through the points.
    bool fitCircle(const std::vector<cv::Point2f>& pts, float* pfCircle)
    {
        if (pts.size() < 3)
            return false;
        cv::Mat A(static_cast<int>(pts.size()), 3, CV_64F), b(static_cast<int>(pts.size()), 1, CV_64F), s;
        for (int i = 0; i < A.rows; i++)
        {
            A.at<double>(i, 0) = pts[i].x; A.at<double>(i, 1) = pts[i].y; A.at<double>(i, 2) = 1;
            b.at<double>(i) = -(pts[i].x * pts[i].x + pts[i].y * pts[i].y);
        }
        if (!cv::solve(A, b, s, cv::DECOMP_SVD))
            return false;
        double cx = -s.at<double>(0) / 2, cy = -s.at<double>(1) / 2, r2 = cx * cx + cy * cy - s.at<double>(2);
        if (!(r2 > 0))
            return false;
        pfCircle[0] = static_cast<float>(cx); pfCircle[1] = static_cast<float>(cy); pfCircle[2] = static_cast<float>(std::sqrt(r2));
        return true;
    }

    // The line scan of a rotated rectangle: segments across local y, scanned along local +x.
    At rectAt(int hw, int hh, int cx, int cy, float rot, int nSeg)
    {
        float c = std::cos(rot * kPi / 180), s = std::sin(rot * kPi / 180);
        return [=](int i, float frac, float t) {
            float u = -hw + t, v = -hh + (i + frac) * 2.f * hh / nSeg;
            return cv::Point2f(cx + u * c - v * s, cy + u * s + v * c);
        };
    }

    // Fits u = a v + b in the rectangle's frame and gives the line's ends at v = -hh and +hh.
    bool lineEnds(const float* pfVerts, int nSeg, int hw, int hh, int cx, int cy, float rot, float* ends)
    {
        std::vector<cv::Point2f> pts = valid(pfVerts, nSeg);
        if (pts.size() < 2)
            return false;
        float c = std::cos(rot * kPi / 180), s = std::sin(rot * kPi / 180);
        double sv = 0, su = 0, svv = 0, suv = 0, m = static_cast<double>(pts.size());
        for (const auto& q : pts)
        {
            double u = (q.x - cx) * c + (q.y - cy) * s, v = -(q.x - cx) * s + (q.y - cy) * c;
            sv += v; su += u; svv += v * v; suv += u * v;
        }
        double den = m * svv - sv * sv;
        if (std::fabs(den) < 1e-9)
            return false;
        double a = (m * suv - sv * su) / den, b = (su - a * sv) / m;
        for (int e = 0; e < 2; e++)
        {
            double v = e ? hh : -hh;
            cv::Point2f q(cx + static_cast<float>((a * v + b) * c - v * s), cy + static_cast<float>((a * v + b) * s + v * c));
            ends[e * 2] = q.x; ends[e * 2 + 1] = q.y;
        }
        return true;
    }

    // The ray scan of a ring: segments are sectors from fStart over the span, scanned outwards from
    // the smaller radius or inwards from the larger one.
    At ringAt(int cx, int cy, int r0, int r1, float fStart, float fEnd, bool out, int nSeg)
    {
        float span = fEnd - fStart;
        if (span <= 0)
            span += 360;
        return [=](int i, float frac, float t) {
            float a = (fStart + (i + frac) * span / nSeg) * kPi / 180, r = out ? r0 + t : r1 - t;
            return cv::Point2f(cx + r * std::cos(a), cy + r * std::sin(a));
        };
    }

    void radii(int& a, int& b)
    {
        if (a > b)
            std::swap(a, b);
        a = std::max(a, 0);
    }
}

MEASURE_API float getDeviationOfLine(float* pfVerts, int nVertNum)
{
    std::vector<cv::Point2f> pts = valid(pfVerts, nVertNum);
    if (pts.size() < 2)
        return 0;
    cv::Vec4f l;
    cv::fitLine(pts, l, cv::DIST_L2, 0, 0.01, 0.01);
    double sum = 0;
    for (const auto& q : pts)
    {
        double d = (q.x - l[2]) * l[1] - (q.y - l[3]) * l[0];
        sum += d * d;
    }
    return static_cast<float>(std::sqrt(sum / pts.size()));
}

MEASURE_API float getDeviationOfCircle(float* pfVerts, int nVertNum)
{
    std::vector<cv::Point2f> pts = valid(pfVerts, nVertNum);
    float c[3];
    if (!fitCircle(pts, c))
        return 0;
    double sum = 0;
    for (const auto& q : pts)
    {
        double d = std::hypot(q.x - c[0], q.y - c[1]) - c[2];
        sum += d * d;
    }
    return static_cast<float>(std::sqrt(sum / pts.size()));
}

// Mean squared distance of the points from the clamped uniform cubic B-spline whose control points
// are every nControlPointInteval-th point (and the last).
MEASURE_API float getVarianceOfBSpline(float* pfVerts, int nVertNum, int nControlPointInteval)
{
    std::vector<cv::Point2f> pts = valid(pfVerts, nVertNum), ctrl;
    if (pts.size() < 2)
        return 0;
    int step = std::max(nControlPointInteval, 1);
    for (size_t i = 0; i < pts.size(); i += step)
        ctrl.push_back(pts[i]);
    if ((pts.size() - 1) % step)
        ctrl.push_back(pts.back());
    ctrl.insert(ctrl.begin(), 2, ctrl.front());
    ctrl.insert(ctrl.end(), 2, ctrl.back());
    std::vector<cv::Point2f> curve;
    for (size_t i = 0; i + 3 < ctrl.size(); i++)
        for (int j = 0; j <= 20; j++)
        {
            float t = j / 20.f, b0 = (1 - t) * (1 - t) * (1 - t) / 6, b1 = (3 * t * t * t - 6 * t * t + 4) / 6;
            float b2 = (-3 * t * t * t + 3 * t * t + 3 * t + 1) / 6, b3 = t * t * t / 6;
            curve.push_back(ctrl[i] * b0 + ctrl[i + 1] * b1 + ctrl[i + 2] * b2 + ctrl[i + 3] * b3);
        }
    double sum = 0;
    for (const auto& q : pts)
    {
        double best = std::numeric_limits<double>::max();
        for (size_t i = 0; i + 1 < curve.size(); i++)
        {
            cv::Point2f d = curve[i + 1] - curve[i], e = q - curve[i];
            float len2 = d.dot(d), f = len2 > 0 ? std::min(1.f, std::max(0.f, e.dot(d) / len2)) : 0.f;
            cv::Point2f g = e - d * f;
            best = std::min(best, static_cast<double>(g.dot(g)));
        }
        sum += best;
    }
    return static_cast<float>(sum / pts.size());
}

MEASURE_API bool detectLineInRectROI(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nROIHalfWidth, int nROIHalfHeight, int nROICenterX, int nROICenterY,
    float fROIRotateAngle, int nSegNum, int nDenoiseWidth, int nScanLinePerGroup, int nContrastThreshold, int nDarkToBright, float* pfStartX, float* pfStartY, float* pfEndX, float* pfEndY, float* pfVerts, int nScanType, int nSubPixDeg)
{
    if (nSegNum < 1 || nROIHalfWidth < 1 || nROIHalfHeight < 0)
        return false;
    Img im{puchGray, nWidth, nStride, nHeight};
    At at = rectAt(nROIHalfWidth, nROIHalfHeight, nROICenterX, nROICenterY, fROIRotateAngle, nSegNum);
    auto prof = profiles(im, nSegNum, nScanLinePerGroup, 2 * nROIHalfWidth + 1, at);
    float ends[4];
    if (edges(prof, at, std::max(nDenoiseWidth / 2, 1), static_cast<float>(nContrastThreshold), nDarkToBright, nScanType, nSubPixDeg, pfVerts) < 2
        || !lineEnds(pfVerts, nSegNum, nROIHalfWidth, nROIHalfHeight, nROICenterX, nROICenterY, fROIRotateAngle, ends))
        return false;
    *pfStartX = ends[0]; *pfStartY = ends[1]; *pfEndX = ends[2]; *pfEndY = ends[3];
    return true;
}

MEASURE_API bool detectLineInRectROIAuto(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nROIHalfWidth, int nROIHalfHeight, int nROICenterX, int nROICenterY,
    float fROIRotateAngle, int nSegNum, int nDarkToBright, float* pfStartX, float* pfStartY, float* pfEndX, float* pfEndY, float* pfVerts, int nSubPixDeg, float* pfMinDev, int nThreadBorderWidth)
{
    if (nSegNum < 1 || nROIHalfWidth < 1 || nROIHalfHeight < 0)
        return false;
    Img im{puchGray, nWidth, nStride, nHeight};
    At at = rectAt(nROIHalfWidth, nROIHalfHeight, nROICenterX, nROICenterY, fROIRotateAngle, nSegNum);
    auto prof = profiles(im, nSegNum, 3, 2 * nROIHalfWidth + 1, at);
    int k = std::max(nThreadBorderWidth / 2, 1);
    float top = strongest(prof, k, nDarkToBright), bound = *pfMinDev > 0 ? *pfMinDev : std::numeric_limits<float>::max();
    std::vector<float> verts(nSegNum * 2);
    bool found = false;
    for (float f = 0.25f; f < 0.9f; f += 0.15f)
    {
        float ends[4];
        if (edges(prof, at, k, top * f, nDarkToBright, 0, nSubPixDeg, verts.data()) < std::max(3, nSegNum / 2)
            || !lineEnds(verts.data(), nSegNum, nROIHalfWidth, nROIHalfHeight, nROICenterX, nROICenterY, fROIRotateAngle, ends))
            continue;
        float dev = getDeviationOfLine(verts.data(), nSegNum);
        if (dev >= bound)
            continue;
        bound = dev;
        found = true;
        std::copy(verts.begin(), verts.end(), pfVerts);
        *pfStartX = ends[0]; *pfStartY = ends[1]; *pfEndX = ends[2]; *pfEndY = ends[3];
    }
    if (found)
        *pfMinDev = bound;
    return found;
}

MEASURE_API bool getCircleInCircleROI(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY, int nOuterRadius, int nInnerRadius,
    float fStartAngle, float fEndAngle, bool bInnerToOuter, int nDarkToBright, int nContrastThreshold, int nSectorNum, int nDenoiseWidth,
    int nScanLinePerGroup, float* pfCircle, float* pfVerts, int nScanType, int nSubPixDeg)
{
    radii(nOuterRadius, nInnerRadius);
    if (nSectorNum < 1)
        return false;
    Img im{puchGray, nWidth, nStride, nHeight};
    At at = ringAt(nCenterX, nCenterY, nOuterRadius, nInnerRadius, fStartAngle, fEndAngle, bInnerToOuter, nSectorNum);
    auto prof = profiles(im, nSectorNum, nScanLinePerGroup, nInnerRadius - nOuterRadius + 1, at);
    edges(prof, at, std::max(nDenoiseWidth / 2, 1), static_cast<float>(nContrastThreshold), nDarkToBright, nScanType, nSubPixDeg, pfVerts);
    return fitCircle(valid(pfVerts, nSectorNum), pfCircle);
}

MEASURE_API bool getCircleInCircleROIAuto(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY, int nOuterRadius, int nInnerRadius,
    float fStartAngle, float fEndAngle, bool bInnerToOuter, int nDarkToBright, int nSectorNum, float* pfCircle, float* pfVerts, int nSubPixDeg, float* pfMinDev, int nThreadBorderWidth)
{
    radii(nOuterRadius, nInnerRadius);
    if (nSectorNum < 1)
        return false;
    Img im{puchGray, nWidth, nStride, nHeight};
    At at = ringAt(nCenterX, nCenterY, nOuterRadius, nInnerRadius, fStartAngle, fEndAngle, bInnerToOuter, nSectorNum);
    auto prof = profiles(im, nSectorNum, 3, nInnerRadius - nOuterRadius + 1, at);
    int k = std::max(nThreadBorderWidth / 2, 1);
    float top = strongest(prof, k, nDarkToBright), bound = *pfMinDev > 0 ? *pfMinDev : std::numeric_limits<float>::max();
    std::vector<float> verts(nSectorNum * 2);
    bool found = false;
    for (float f = 0.25f; f < 0.9f; f += 0.15f)
    {
        float c[3];
        if (edges(prof, at, k, top * f, nDarkToBright, 0, nSubPixDeg, verts.data()) < std::max(3, nSectorNum / 2) || !fitCircle(valid(verts.data(), nSectorNum), c))
            continue;
        float dev = getDeviationOfCircle(verts.data(), nSectorNum);
        if (dev >= bound)
            continue;
        bound = dev;
        found = true;
        std::copy(verts.begin(), verts.end(), pfVerts);
        std::copy(c, c + 3, pfCircle);
    }
    if (found)
        *pfMinDev = bound;
    return found;
}

// Scans nSegNum arcs (radii spread between the two) from fStartAngle to fEndAngle for an edge
// crossing the ring. *pfBaseAngle is where the fitted edge line lies (the polar angle of its middle),
// *pfAngle the angle between the line (inner to outer) and the radius there.
MEASURE_API bool detectAngleInCircleROI(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nCenterX, int nCenterY,
    int nOuterRadius, int nInnerRadius, float fStartAngle, float fEndAngle, int nDarkToBright, int nContrastThreshold,
    int nSegNum, int nDenoiseWidth, float* pfBaseAngle, float* pfAngle, float* pfVerts, int nScanType, int nSubPixDeg)
{
    radii(nInnerRadius, nOuterRadius);
    if (nSegNum < 1)
        return false;
    float span = fEndAngle - fStartAngle;
    if (span <= 0)
        span += 360;
    int n = static_cast<int>(std::ceil(span * kPi / 180 * nOuterRadius)) + 1;
    At at = [=](int i, float, float t) {
        float r = nInnerRadius + (i + 0.5f) * (nOuterRadius - nInnerRadius) / nSegNum, a = (fStartAngle + t * span / std::max(n - 1, 1)) * kPi / 180;
        return cv::Point2f(nCenterX + r * std::cos(a), nCenterY + r * std::sin(a));
    };
    Img im{puchGray, nWidth, nStride, nHeight};
    auto prof = profiles(im, nSegNum, 1, n, at);
    edges(prof, at, std::max(nDenoiseWidth / 2, 1), static_cast<float>(nContrastThreshold), nDarkToBright, nScanType, nSubPixDeg, pfVerts);
    std::vector<cv::Point2f> pts = valid(pfVerts, nSegNum);
    if (pts.size() < 2)
        return false;
    cv::Vec4f l;
    cv::fitLine(pts, l, cv::DIST_L2, 0, 0.01, 0.01);
    cv::Point2f mid(l[2] - nCenterX, l[3] - nCenterY), d(l[0], l[1]);
    if (d.dot(pts.back() - pts.front()) < 0)
        d = -d;
    float dir = std::atan2(d.y, d.x) * 180 / kPi;
    *pfBaseAngle = std::atan2(mid.y, mid.x) * 180 / kPi;
    *pfAngle = std::remainder(dir - *pfBaseAngle, 360.f);
    return true;
}

MEASURE_API void GeneralGauge3D(unsigned short*, int, int, int, float, float, int*, int, int*, int, int, float* pfResultInfo)
{
    pfResultInfo[0] = pfResultInfo[1] = std::numeric_limits<float>::quiet_NaN();
}
