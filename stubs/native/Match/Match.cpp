// Stand-in for Match.dll, the native template-matching library behind 001's Match, on 8-bit gray
// buffers (rows stride bytes apart; masks share their picture's stride, nonzero = inside, null =
// all). Positions are template centres ((w-1)/2, (h-1)/2 from the top-left; w/2 for the int ones),
// angles degrees turning +x towards +y (clockwise on screen), reliabilities correlations (0..1; with
// bInverseSensative their absolute value, so a negative copy matches too).
// findMark*: normalised correlation (cv::matchTemplate) over a pyramid of nAccDeg levels (1: full
// size only), candidates from the coarsest level refined down it within +-(2 + nSampleAccDeg)
// pixels; the small-angle ones sweep -10..10 degrees and then tenths around the best. bUseMaskSrc,
// bUseMaskTmpl (no mask is passed) and the sample skips of the matchTemplate-based calls are
// accepted; all pixels are used.
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

#define MATCH_API extern "C" __attribute__((visibility("default")))

namespace
{
    cv::Mat wrap(const void* p, int w, int stride, int h) { return cv::Mat(h, w, CV_8UC1, const_cast<void*>(p), static_cast<size_t>(stride)); }

    struct Hit
    {
        cv::Point tl;
        float angle, score;
    };

    cv::Mat scores(const cv::Mat& src, const cv::Mat& tmpl, bool inverse)
    {
        cv::Mat r;
        cv::matchTemplate(src, tmpl, r, cv::TM_CCOEFF_NORMED);
        cv::patchNaNs(r, 0);
        return inverse ? cv::Mat(cv::abs(r)) : r;
    }

    // The template turned by angle degrees about its centre, corners filled from its border.
    cv::Mat rotated(const cv::Mat& t, double angle)
    {
        cv::Mat out, m = cv::getRotationMatrix2D(cv::Point2f((t.cols - 1) / 2.0f, (t.rows - 1) / 2.0f), -angle, 1.0);
        cv::warpAffine(t, out, m, t.size(), cv::INTER_LINEAR, cv::BORDER_REPLICATE);
        return out;
    }

    std::vector<cv::Mat> pyramid(const cv::Mat& m, int levels)
    {
        std::vector<cv::Mat> p{ m };
        while (static_cast<int>(p.size()) < levels)
        {
            cv::Mat d;
            cv::pyrDown(p.back(), d);
            p.push_back(d);
        }
        return p;
    }

    // Best score near top-left pt (+-r pixels) of t in s; pt moves there.
    float local(const cv::Mat& s, const cv::Mat& t, cv::Point& pt, int r, bool inverse)
    {
        int maxX = s.cols - t.cols, maxY = s.rows - t.rows;
        int x0 = std::clamp(pt.x - r, 0, maxX), x1 = std::clamp(pt.x + r, 0, maxX);
        int y0 = std::clamp(pt.y - r, 0, maxY), y1 = std::clamp(pt.y + r, 0, maxY);
        double best;
        cv::Point loc;
        cv::minMaxLoc(scores(s(cv::Rect(x0, y0, x1 - x0 + t.cols, y1 - y0 + t.rows)), t, inverse), nullptr, &best, nullptr, &loc);
        pt = cv::Point(x0 + loc.x, y0 + loc.y);
        return static_cast<float>(best);
    }

    // Matches scoring at least thresh, best first, at most maxNum, none closer than half a
    // template to a better one. angles: the turns tried (the template itself for {0}).
    std::vector<Hit> search(const cv::Mat& src, const cv::Mat& tmpl, int nAccDeg, int nSampleAccDeg, bool inverse,
                            const std::vector<float>& angles, float thresh, int maxNum)
    {
        std::vector<Hit> hits;
        if (tmpl.cols < 1 || tmpl.rows < 1 || tmpl.cols > src.cols || tmpl.rows > src.rows || maxNum < 1)
            return hits;
        int levels = 1;
        while (levels < nAccDeg && std::min(tmpl.cols, tmpl.rows) >> levels >= 8)
            levels++;
        int top = levels - 1, radius = 2 + std::max(0, nSampleAccDeg);
        std::vector<cv::Mat> sp = pyramid(src, levels);
        std::vector<std::vector<cv::Mat>> tp;
        cv::Mat best, which;
        for (size_t i = 0; i < angles.size(); i++)
        {
            tp.push_back(pyramid(angles[i] == 0 ? tmpl : rotated(tmpl, angles[i]), levels));
            cv::Mat s = scores(sp[top], tp[i][top], inverse);
            if (i == 0)
            {
                best = s;
                which = cv::Mat::zeros(s.size(), CV_32S);
                continue;
            }
            cv::Mat better = s > best;
            s.copyTo(best, better);
            which.setTo(static_cast<int>(i), better);
        }
        cv::Point half(std::max(1, tp[0][top].cols / 2), std::max(1, tp[0][top].rows / 2));
        // Coarse levels blur the peaks, so candidates are taken a little below the limit there.
        float coarseLimit = top > 0 ? thresh - 0.2f : thresh;
        for (int c = 0; c < maxNum * 2 + 8; c++)
        {
            double b;
            cv::Point loc;
            cv::minMaxLoc(best, nullptr, &b, nullptr, &loc);
            if (b < coarseLimit || b < -1.5)
                break;
            int idx = which.at<int>(loc);
            cv::rectangle(best, cv::Rect(loc - half, loc + half + cv::Point(1, 1)), cv::Scalar(-2), cv::FILLED);
            Hit h{ loc, angles[idx], static_cast<float>(b) };
            for (int l = top - 1; l >= 0; l--)
            {
                h.tl *= 2;
                h.score = local(sp[l], tp[idx][l], h.tl, radius, inverse);
            }
            for (int k = -9; angles.size() > 1 && k <= 9; k++)
            {
                cv::Point pt = h.tl;
                float a = angles[idx] + k * 0.1f, s = k == 0 ? -2 : local(src, rotated(tmpl, a), pt, 1, inverse);
                if (s > h.score)
                    h = Hit{ pt, a, s };
            }
            if (h.score < thresh)
                continue;
            bool near = false;
            for (const Hit& o : hits)
                near |= std::abs(o.tl.x - h.tl.x) * 2 < tmpl.cols && std::abs(o.tl.y - h.tl.y) * 2 < tmpl.rows;
            if (!near)
                hits.push_back(h);
        }
        std::stable_sort(hits.begin(), hits.end(), [](const Hit& a, const Hit& b) { return a.score > b.score; });
        if (static_cast<int>(hits.size()) > maxNum)
            hits.resize(maxNum);
        return hits;
    }

    std::vector<float> smallAngles()
    {
        std::vector<float> a{ 0 };
        for (int d = 1; d <= 10; d++)
            a.insert(a.end(), { static_cast<float>(d), static_cast<float>(-d) });
        return a;
    }

    float centre(int tl, int size) { return tl + (size - 1) / 2.0f; }

    // Pearson correlation of the pairs added.
    struct Corr
    {
        double n = 0, a = 0, b = 0, aa = 0, bb = 0, ab = 0;
        void add(double x, double y) { n++; a += x; b += y; aa += x * x; bb += y * y; ab += x * y; }
        float value(bool inverse) const
        {
            double va = aa - a * a / n, vb = bb - b * b / n;
            if (n < 2 || va <= 1e-9 || vb <= 1e-9)
                return 0;
            double r = (ab - a * b / n) / std::sqrt(va * vb);
            return static_cast<float>(inverse ? std::fabs(r) : std::max(0.0, r));
        }
    };

    // Bilinear sample; false outside the picture.
    bool sample(const cv::Mat& m, double x, double y, double& v)
    {
        if (!(x >= 0 && y >= 0 && x <= m.cols - 1 && y <= m.rows - 1))
            return false;
        int x0 = static_cast<int>(x), y0 = static_cast<int>(y), x1 = std::min(x0 + 1, m.cols - 1), y1 = std::min(y0 + 1, m.rows - 1);
        double fx = x - x0, fy = y - y0;
        v = (m.at<uchar>(y0, x0) * (1 - fx) + m.at<uchar>(y0, x1) * fx) * (1 - fy) + (m.at<uchar>(y1, x0) * (1 - fx) + m.at<uchar>(y1, x1) * fx) * fy;
        return true;
    }

    // Correlation of the template (mask nonzero, every step-th pixel) with the picture under it,
    // centred at (cx, cy) and turned by angle; pixels off the picture are left out or count as 0.
    float placed(const cv::Mat& img, const cv::Mat& t, const cv::Mat& mask, double cx, double cy, double angle, int step, bool ignoreOut, bool inverse)
    {
        double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a), tcx = (t.cols - 1) / 2.0, tcy = (t.rows - 1) / 2.0;
        Corr k;
        step = std::max(1, step);
        for (int y = 0; y < t.rows; y += step)
            for (int x = 0; x < t.cols; x += step)
            {
                if (!mask.empty() && mask.at<uchar>(y, x) == 0)
                    continue;
                double dx = x - tcx, dy = y - tcy, v = 0;
                if (sample(img, cx + dx * c - dy * s, cy + dx * s + dy * c, v) || !ignoreOut)
                    k.add(t.at<uchar>(y, x), v);
            }
        return k.value(inverse);
    }

    // Correlation of a w x h ROI at (x1, y1) in picture 1 with one at (x2, y2) in picture 2.
    float rois(const cv::Mat& g1, const cv::Mat& m1, int x1, int y1, const cv::Mat& g2, const cv::Mat& m2, double x2, double y2,
               int w, int h, int step, bool ignoreOut, bool inverse)
    {
        Corr k;
        step = std::max(1, step);
        for (int v = 0; v < h; v += step)
            for (int u = 0; u < w; u += step)
            {
                int px = x1 + u, py = y1 + v, qx = static_cast<int>(std::lround(x2 + u)), qy = static_cast<int>(std::lround(y2 + v));
                bool in1 = px >= 0 && py >= 0 && px < g1.cols && py < g1.rows;
                bool in2 = qx >= 0 && qy >= 0 && qx < g2.cols && qy < g2.rows;
                if ((in1 && !m1.empty() && m1.at<uchar>(py, px) == 0) || (in2 && !m2.empty() && m2.at<uchar>(qy, qx) == 0))
                    continue;
                double b = 0;
                bool s2 = sample(g2, x2 + u, y2 + v, b);
                if ((in1 && s2) || !ignoreOut)
                    k.add(in1 ? g1.at<uchar>(py, px) : 0, b);
            }
        return k.value(inverse);
    }

    // Perceptual hash: the picture (masked-out pixels at the mean of the others) at 32 x 32, its
    // DCT's 8 x 8 lowest frequencies each 1 above their median (the DC term left out), else 0.
    void pha(const cv::Mat& gray, const cv::Mat& mask, int* vec)
    {
        cv::Mat f, small, d;
        gray.convertTo(f, CV_32F);
        if (!mask.empty())
            f.setTo(cv::mean(gray, mask)[0], mask == 0);
        cv::resize(f, small, cv::Size(32, 32), 0, 0, cv::INTER_AREA);
        cv::dct(small, d);
        std::vector<float> v;
        for (int y = 0; y < 8; y++)
            for (int x = 0; x < 8; x++)
                v.push_back(d.at<float>(y, x));
        std::vector<float> sorted(v.begin() + 1, v.end());
        std::nth_element(sorted.begin(), sorted.begin() + 31, sorted.end());
        for (int i = 0; i < 64; i++)
            vec[i] = v[i] > sorted[31] ? 1 : 0;
    }

    cv::Rect clip(int x0, int y0, int x1, int y1, const cv::Mat& m) { return cv::Rect(cv::Point(x0, y0), cv::Point(x1, y1)) & cv::Rect(0, 0, m.cols, m.rows); }

    // Picture-difference flaws: the template moved by every shift within +-tryX, +-tryY, the
    // shift's score map (scoreOf) kept where it is best; grid points radius apart (inside the
    // mask) whose best score stays under minMatch are flaws, reported with that score.
    template <class F>
    int flaws(const cv::Mat& src, const cv::Mat& tmpl, const cv::Mat& mask, int radius, int tryX, int tryY, float minMatch,
              F scoreOf, int* pnX, int* pnY, float* pfRel, int nMaxNum)
    {
        tryX = std::max(0, tryX);
        tryY = std::max(0, tryY);
        cv::Mat padded, best(src.size(), CV_32F, cv::Scalar(-2));
        cv::copyMakeBorder(tmpl, padded, tryY, tryY, tryX, tryX, cv::BORDER_REPLICATE);
        for (int dy = -tryY; dy <= tryY; dy++)
            for (int dx = -tryX; dx <= tryX; dx++)
                best = cv::max(best, scoreOf(padded(cv::Rect(tryX + dx, tryY + dy, src.cols, src.rows))));
        int step = std::max(1, radius), n = 0;
        for (int y = std::min(step, src.rows / 2); y < src.rows; y += step)
            for (int x = std::min(step, src.cols / 2); x < src.cols && n < nMaxNum; x += step)
                if ((mask.empty() || mask.at<uchar>(y, x) != 0) && best.at<float>(y, x) < minMatch)
                {
                    pnX[n] = x;
                    pnY[n] = y;
                    pfRel[n++] = std::max(0.0f, best.at<float>(y, x));
                }
        return n;
    }

    // comparePictureDetail's score: the share of the patch's pixels (a square, or a disk for
    // !bBlockOrRound) differing from the moved template by at most nSensitivity; with isolate,
    // differing pixels without a differing neighbour count as agreeing.
    int detail(const unsigned char* puchSrcGray, const unsigned char* puchTmplGray, const unsigned char* puchMask, int nWidth, int nStride, int nHeight,
               float fMinMatch, int nSensitivity, int nRadius, int nTryRadius, bool bBlockOrRound, bool isolate,
               int* pnX, int* pnY, float* pfRel, int nMaxNum)
    {
        cv::Mat src = wrap(puchSrcGray, nWidth, nStride, nHeight), mask;
        cv::Mat inside(src.size(), CV_32F, cv::Scalar(1)), total;
        if (puchMask != nullptr)
        {
            mask = wrap(puchMask, nWidth, nStride, nHeight);
            inside.setTo(0, mask == 0);
        }
        int r = std::max(1, nRadius);
        cv::Mat kernel = bBlockOrRound ? cv::Mat(cv::Mat::ones(2 * r + 1, 2 * r + 1, CV_32F))
                                       : cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * r + 1, 2 * r + 1));
        kernel.convertTo(kernel, CV_32F);
        cv::filter2D(inside, total, CV_32F, kernel, cv::Point(-1, -1), 0, cv::BORDER_CONSTANT);
        total = cv::max(total, 1);
        cv::Mat neighbours = cv::Mat::ones(3, 3, CV_32F);
        neighbours.at<float>(1, 1) = 0;
        auto scoreOf = [&](const cv::Mat& t) {
            cv::Mat diff, bad, around;
            cv::absdiff(src, t, diff);
            cv::Mat differs = diff > nSensitivity;
            differs.convertTo(diff, CV_32F, 1 / 255.0);
            diff = diff.mul(inside);
            if (isolate)
            {
                cv::filter2D(diff, around, CV_32F, neighbours, cv::Point(-1, -1), 0, cv::BORDER_CONSTANT);
                diff.setTo(0, around < 0.5);
            }
            cv::filter2D(diff, bad, CV_32F, kernel, cv::Point(-1, -1), 0, cv::BORDER_CONSTANT);
            return cv::Mat(1 - bad / total);
        };
        return flaws(src, wrap(puchTmplGray, nWidth, nStride, nHeight), mask, nRadius, nTryRadius, nTryRadius, fMinMatch, scoreOf, pnX, pnY, pfRel, nMaxNum);
    }
}

MATCH_API void refineMarkPosition(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                  int nSampleSkip, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative,
                                  float* pfCenPosX, float* pfCenPosY, float* pfReliability)
{
    // Within +-4 pixels of the given centre, to a sub-pixel by a parabola through the best score.
    *pfReliability = 0;
    cv::Mat src = wrap(puchGray, nWidth, nStride, nHeight), t = wrap(puchTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    if (nWidthTmpl < 1 || nHeightTmpl < 1 || nWidthTmpl > nWidth || nHeightTmpl > nHeight)
        return;
    int x0 = std::clamp(static_cast<int>(std::lround(*pfCenPosX - (nWidthTmpl - 1) / 2.0)) - 4, 0, nWidth - nWidthTmpl);
    int y0 = std::clamp(static_cast<int>(std::lround(*pfCenPosY - (nHeightTmpl - 1) / 2.0)) - 4, 0, nHeight - nHeightTmpl);
    int x1 = std::min(x0 + 8, nWidth - nWidthTmpl), y1 = std::min(y0 + 8, nHeight - nHeightTmpl);
    cv::Mat s = scores(src(cv::Rect(x0, y0, x1 - x0 + nWidthTmpl, y1 - y0 + nHeightTmpl)), t, bInverseSensative);
    double best;
    cv::Point p;
    cv::minMaxLoc(s, nullptr, &best, nullptr, &p);
    auto peak = [](float a, float b, float c) { float d = a - 2 * b + c; return d < 0 ? 0.5f * (a - c) / d : 0.0f; };
    float fx = p.x > 0 && p.x < s.cols - 1 ? peak(s.at<float>(p.y, p.x - 1), s.at<float>(p), s.at<float>(p.y, p.x + 1)) : 0;
    float fy = p.y > 0 && p.y < s.rows - 1 ? peak(s.at<float>(p.y - 1, p.x), s.at<float>(p), s.at<float>(p.y + 1, p.x)) : 0;
    *pfCenPosX = centre(x0 + p.x, nWidthTmpl) + fx;
    *pfCenPosY = centre(y0 + p.y, nHeightTmpl) + fy;
    *pfReliability = std::max(0.0f, static_cast<float>(best));
}

// Marks scoring at least fMatchThresh (below 0: 0.7), best first.
MATCH_API int findMultiMark(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                            int nAccDeg, int nSampleAccDeg, float fMatchThresh, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative,
                            int* pnX, int* pnY, float* pfReliability, int nMaxNum)
{
    auto hits = search(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl), nAccDeg, nSampleAccDeg,
                       bInverseSensative, { 0 }, fMatchThresh < 0 ? 0.7f : fMatchThresh, nMaxNum);
    for (size_t i = 0; i < hits.size(); i++)
    {
        pnX[i] = hits[i].tl.x + nWidthTmpl / 2;
        pnY[i] = hits[i].tl.y + nHeightTmpl / 2;
        pfReliability[i] = hits[i].score;
    }
    return static_cast<int>(hits.size());
}

MATCH_API int findMultiMarkWithSmallAngle(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                          int nAccDeg, int nSampleAccDeg, float fMatchThresh, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative,
                                          float* pfRtBuff, int nBuffLen)
{
    auto hits = search(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl), nAccDeg, nSampleAccDeg,
                       bInverseSensative, smallAngles(), fMatchThresh < 0 ? 0.7f : fMatchThresh, nBuffLen / 4);
    for (size_t i = 0; i < hits.size(); i++)
    {
        float* o = pfRtBuff + i * 4;
        o[0] = centre(hits[i].tl.x, nWidthTmpl);
        o[1] = centre(hits[i].tl.y, nHeightTmpl);
        o[2] = hits[i].angle;
        o[3] = hits[i].score;
    }
    return static_cast<int>(hits.size());
}

MATCH_API void findMarkWithSmallAngle(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                      int nAccDeg, int nSampleAccDeg, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative, float* pfRtBuff)
{
    auto hits = search(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl), nAccDeg, nSampleAccDeg,
                       bInverseSensative, smallAngles(), -1, 1);
    Hit h = hits.empty() ? Hit{ cv::Point(0, 0), 0, 0 } : hits[0];
    pfRtBuff[0] = centre(h.tl.x, nWidthTmpl);
    pfRtBuff[1] = centre(h.tl.y, nHeightTmpl);
    pfRtBuff[2] = h.angle;
    pfRtBuff[3] = std::max(0.0f, h.score);
}

MATCH_API void findMark(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                        int nAccDeg, int nSampleAccDeg, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative, int* pnX, int* pnY, float* pfReliability)
{
    auto hits = search(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl), nAccDeg, nSampleAccDeg,
                       bInverseSensative, { 0 }, -1, 1);
    Hit h = hits.empty() ? Hit{ cv::Point(0, 0), 0, 0 } : hits[0];
    *pnX = h.tl.x + nWidthTmpl / 2;
    *pnY = h.tl.y + nHeightTmpl / 2;
    *pfReliability = std::max(0.0f, h.score);
}

// Hash similarity of ROI 1 and ROI 2 (ends exclusive), ROI 2 first turned back by fAngle about its
// centre: 1 - (differing bits) / 64.
MATCH_API float comparePicturePHA(unsigned char* puchGray1, int nWidth1, int nStride1, int nHeight1, int nStartX1, int nStartY1, int nEndX1, int nEndY1,
                                  unsigned char* puchGray2, int nWidth2, int nStride2, int nHeight2, int nStartX2, int nStartY2, int nEndX2, int nEndY2,
                                  float fAngle, unsigned char* puchMask1, unsigned char* puchMask2)
{
    cv::Mat g1 = wrap(puchGray1, nWidth1, nStride1, nHeight1), g2 = wrap(puchGray2, nWidth2, nStride2, nHeight2), m1, m2;
    cv::Rect r1 = clip(nStartX1, nStartY1, nEndX1, nEndY1, g1), r2 = clip(nStartX2, nStartY2, nEndX2, nEndY2, g2);
    if (r1.empty() || r2.empty())
        return 0;
    m1 = puchMask1 != nullptr ? wrap(puchMask1, nWidth1, nStride1, nHeight1)(r1) : cv::Mat();
    m2 = puchMask2 != nullptr ? wrap(puchMask2, nWidth2, nStride2, nHeight2) : cv::Mat(g2.size(), CV_8U, cv::Scalar(255));
    cv::Mat back = cv::getRotationMatrix2D(cv::Point2f(r2.x + (r2.width - 1) / 2.0f, r2.y + (r2.height - 1) / 2.0f), fAngle, 1.0), t2, tm2;
    cv::warpAffine(g2, t2, back, g2.size(), cv::INTER_LINEAR, cv::BORDER_REPLICATE);
    cv::warpAffine(m2, tm2, back, g2.size(), cv::INTER_NEAREST, cv::BORDER_CONSTANT, cv::Scalar(0));
    int v1[64], v2[64], same = 0;
    pha(g1(r1), m1, v1);
    pha(t2(r2), tm2(r2), v2);
    for (int i = 0; i < 64; i++)
        same += v1[i] == v2[i];
    return same / 64.0f;
}

MATCH_API void getPicturePHA(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int* pnVec, unsigned char* puchMask)
{
    pha(wrap(puchGray, nWidth, nStride, nHeight), puchMask != nullptr ? wrap(puchMask, nWidth, nStride, nHeight) : cv::Mat(), pnVec);
}

MATCH_API float comparePHA(int* pnVec1, int* pnVec2)
{
    int same = 0;
    for (int i = 0; i < 64; i++)
        same += (pnVec1[i] != 0) == (pnVec2[i] != 0);
    return same / 64.0f;
}

// The template (every nSampleSkip-th pixel inside its mask) centred at (fCenterX, fCenterY) and
// turned by fBaseAngle, correlated with the picture under it; bIgnoreOutBorder leaves out pixels
// off the picture, else they count as 0.
MATCH_API float getRelativeCoefficient(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchGrayTemplate, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                       float fCenterX, float fCenterY, int nSampleSkip, unsigned char* puchTemplateMask, float fBaseAngle, bool bIgnoreOutBorder, bool bInverseSensative)
{
    return placed(wrap(puchGray, nWidth, nStride, nHeight), wrap(puchGrayTemplate, nWidthTmpl, nStrideTmpl, nHeightTmpl),
                  puchTemplateMask != nullptr ? wrap(puchTemplateMask, nWidthTmpl, nStrideTmpl, nHeightTmpl) : cv::Mat(),
                  fCenterX, fCenterY, fBaseAngle, nSampleSkip, bIgnoreOutBorder, bInverseSensative);
}

// Correlation of equal-size ROIs of two pictures; 2 takes a sub-pixel ROI in picture 2 (bilinear).
MATCH_API float getRelativeCoefficient2(unsigned char* puchGray1, int nWidth1, int nStride1, int nHeight1, int nROIx1, int nROIy1,
                                        unsigned char* puchGray2, int nWidth2, int nStride2, int nHeight2, float fROIx2, float fROIy2, int nROIWidth, int nROIHeight,
                                        int nSampleSkip, unsigned char* puchMask1, unsigned char* puchMask2, bool bIgnoreOutBorder, bool bInverseSensative)
{
    return rois(wrap(puchGray1, nWidth1, nStride1, nHeight1), puchMask1 != nullptr ? wrap(puchMask1, nWidth1, nStride1, nHeight1) : cv::Mat(), nROIx1, nROIy1,
                wrap(puchGray2, nWidth2, nStride2, nHeight2), puchMask2 != nullptr ? wrap(puchMask2, nWidth2, nStride2, nHeight2) : cv::Mat(), fROIx2, fROIy2,
                nROIWidth, nROIHeight, nSampleSkip, bIgnoreOutBorder, bInverseSensative);
}

MATCH_API float getRelativeCoefficient1(unsigned char* puchGray1, int nWidth1, int nStride1, int nHeight1, int nROIx1, int nROIy1,
                                        unsigned char* puchGray2, int nWidth2, int nStride2, int nHeight2, int nROIx2, int nROIy2, int nROIWidth, int nROIHeight,
                                        int nSampleSkip, unsigned char* puchMask1, unsigned char* puchMask2, bool bIgnoreOutBorder, bool bInverseSensative)
{
    return getRelativeCoefficient2(puchGray1, nWidth1, nStride1, nHeight1, nROIx1, nROIy1, puchGray2, nWidth2, nStride2, nHeight2,
                                   static_cast<float>(nROIx2), static_cast<float>(nROIy2), nROIWidth, nROIHeight, nSampleSkip, puchMask1, puchMask2, bIgnoreOutBorder, bInverseSensative);
}

// The template's turn (fBaseAngle +- fMaxRotation in fAngleUnit steps) and centre (within
// +-(2 + nUseSkipDeg) pixels of fCenter) where it correlates best (getRelativeCoefficient's
// measure), the turn then halved down to fAngleError. nAccelerateDeg and bFastSearch are accepted.
MATCH_API float getRotationGray(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchGrayTemplate, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                float fMaxRotation, float fAngleUnit, float fAngleError, int nAccelerateDeg, float fCenterX, float fCenterY, int nUseSkipDeg, int nSampleSkip,
                                unsigned char* puchMaskTmpl, float fBaseAngle, bool bFastSearch, bool bInverseSensative, float* pfRtX, float* pfRtY, float* pfRot)
{
    cv::Mat img = wrap(puchGray, nWidth, nStride, nHeight), t = wrap(puchGrayTemplate, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    cv::Mat m = puchMaskTmpl != nullptr ? wrap(puchMaskTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl) : cv::Mat();
    float unit = fAngleUnit > 0 ? fAngleUnit : 1, bx = fCenterX, by = fCenterY, ba = fBaseAngle, best = -1;
    auto tryAt = [&](float x, float y, float a) {
        float s = placed(img, t, m, x, y, a, nSampleSkip, true, bInverseSensative);
        if (s > best)
        {
            best = s;
            bx = x;
            by = y;
            ba = a;
        }
    };
    int r = 2 + std::max(0, nUseSkipDeg);
    for (float a = fBaseAngle - std::fabs(fMaxRotation); a <= fBaseAngle + std::fabs(fMaxRotation) + 1e-4f; a += unit)
        for (int dy = -r; dy <= r; dy++)
            for (int dx = -r; dx <= r; dx++)
                tryAt(fCenterX + dx, fCenterY + dy, a);
    for (float step = unit / 2; step >= std::max(fAngleError, 0.01f); step /= 2)
    {
        float x = bx, y = by, a = ba;
        for (int k = -1; k <= 1; k += 2)
            for (int dy = -1; dy <= 1; dy++)
                for (int dx = -1; dx <= 1; dx++)
                    tryAt(x + dx * step / unit, y + dy * step / unit, a + k * step);
    }
    *pfRtX = bx;
    *pfRtY = by;
    *pfRot = ba;
    return std::max(0.0f, best);
}

MATCH_API int comparePictureDetail(unsigned char* puchSrcGray, unsigned char* puchTmplGray, unsigned char* puchMask, int nWidth, int nStride, int nHeight,
                                   float fMinMatch, int nSensitivity, int nRadius, int nTryRadius, bool bBlockOrRound, int* pnX, int* pnY, float* pfReliability, int nMaxNum)
{
    return detail(puchSrcGray, puchTmplGray, puchMask, nWidth, nStride, nHeight, fMinMatch, nSensitivity, nRadius, nTryRadius, bBlockOrRound, false,
                  pnX, pnY, pfReliability, nMaxNum);
}

MATCH_API int comparePictureDetailIgnoreIsolatePix(unsigned char* puchSrcGray, unsigned char* puchTmplGray, unsigned char* puchMask, int nWidth, int nStride, int nHeight,
                                                   float fMinMatch, int nSensitivity, int nRadius, int nTryRadius, bool bBlockOrRound, int* pnX, int* pnY, float* pfReliability, int nMaxNum)
{
    return detail(puchSrcGray, puchTmplGray, puchMask, nWidth, nStride, nHeight, fMinMatch, nSensitivity, nRadius, nTryRadius, bBlockOrRound, true,
                  pnX, pnY, pfReliability, nMaxNum);
}

// As comparePictureDetail with the normalised correlation of (2r+1)-square patches as the score
// (patches flat in both count as matching), the template moved +-nTryRadiusHer, +-nTryRadiusVer.
MATCH_API int comparePictureDetail1(unsigned char* puchSrcGray, unsigned char* puchTmplGray, unsigned char* puchMask, int nWidth, int nStride, int nHeight,
                                    float fMinMatch, int nRadius, int nTryRadiusHer, int nTryRadiusVer, bool bInverseSensative, int* pnX, int* pnY, float* pfReliability, int nMaxNum)
{
    cv::Mat src, mask, w(nHeight, nWidth, CV_32F, cv::Scalar(1));
    wrap(puchSrcGray, nWidth, nStride, nHeight).convertTo(src, CV_32F);
    if (puchMask != nullptr)
    {
        mask = wrap(puchMask, nWidth, nStride, nHeight);
        w.setTo(0, mask == 0);
    }
    int k = 2 * std::max(1, nRadius) + 1;
    auto box = [&](const cv::Mat& m) { cv::Mat o; cv::boxFilter(m, o, CV_32F, cv::Size(k, k), cv::Point(-1, -1), false, cv::BORDER_CONSTANT); return o; };
    cv::Mat a = src.mul(w), sw = cv::max(box(w), 1), sa = box(a), saa = box(a.mul(src));
    cv::Mat va = saa - sa.mul(sa) / sw, flat = sw * 4;
    auto scoreOf = [&](const cv::Mat& t8) {
        cv::Mat t, r;
        t8.convertTo(t, CV_32F);
        cv::Mat b = t.mul(w), sb = box(b), vb = box(b.mul(t)) - sb.mul(sb) / sw, cov = box(a.mul(t)) - sa.mul(sb) / sw;
        cv::sqrt(cv::max(va.mul(vb), 1e-6), r);
        r = cov / r;
        if (bInverseSensative)
            r = cv::abs(r);
        cv::Mat flatA = va < flat, flatB = vb < flat;
        r.setTo(0, flatA | flatB);
        r.setTo(1, flatA & flatB);
        return r;
    };
    return flaws(src, wrap(puchTmplGray, nWidth, nStride, nHeight), mask, nRadius, nTryRadiusHer, nTryRadiusVer, fMinMatch, scoreOf, pnX, pnY, pfReliability, nMaxNum);
}
