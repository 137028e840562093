// Stand-in for EVSArithm.dll: template search (findMark and its variants) by normalised
// correlation over an image pyramid. nAccDeg picks the coarsest level (1: full size, 2: half,
// 3: quarter, ...) where the whole picture is searched; each finer level then searches
// +-(2 + nInaccuracyDeg) pixels around the doubled position. Offsets are the template's top-left
// corner in the picture; the reliability is the correlation (0..1), taken as its absolute value
// with bInverseSensative so that a negative copy matches too. bUseMaskSrc and bUseMaskTmpl are
// accepted but this stand-in always correlates all pixels.
#include "EVSArithm.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    struct Search
    {
        std::vector<cv::Mat> src, tmpl;
        int level = 0, radius = 2;
        bool inverse = false;
    };

    cv::Mat scoreMap(const cv::Mat& src, const cv::Mat& tmpl, bool inverse)
    {
        cv::Mat result;
        cv::matchTemplate(src, tmpl, result, cv::TM_CCOEFF_NORMED);
        cv::patchNaNs(result, 0);
        return inverse ? cv::Mat(cv::abs(result)) : result;
    }

    // Pyramids of picture and template down to the coarsest usable level at or below nAccDeg - 1:
    // the template keeps at least 4 pixels a side there.
    Search prepare(const cv::Mat& src, const cv::Mat& tmpl, int nAccDeg, int nInaccuracyDeg, bool inverse)
    {
        Search s;
        s.inverse = inverse;
        s.radius = 2 + std::max(0, nInaccuracyDeg);
        s.src.push_back(src);
        s.tmpl.push_back(tmpl);
        for (int l = 1; l < nAccDeg; l++)
        {
            cv::Size ts(s.tmpl.back().cols / 2, s.tmpl.back().rows / 2);
            if (ts.width < 4 || ts.height < 4)
                break;
            cv::Mat a, b;
            cv::resize(s.src.back(), a, cv::Size(s.src.back().cols / 2, s.src.back().rows / 2), 0, 0, cv::INTER_AREA);
            cv::resize(s.tmpl.back(), b, ts, 0, 0, cv::INTER_AREA);
            s.src.push_back(a);
            s.tmpl.push_back(b);
        }
        s.level = static_cast<int>(s.src.size()) - 1;
        return s;
    }

    // From a position found on level `from`, searches each finer level near the doubled position;
    // returns the full-size score and leaves the full-size position in pt.
    float refine(const Search& s, int from, cv::Point& pt, float score)
    {
        for (int l = from - 1; l >= 0; l--)
        {
            const cv::Mat& src = s.src[l];
            const cv::Mat& tmpl = s.tmpl[l];
            int maxX = src.cols - tmpl.cols, maxY = src.rows - tmpl.rows;
            int x0 = std::clamp(pt.x * 2 - s.radius, 0, maxX), x1 = std::clamp(pt.x * 2 + s.radius, 0, maxX);
            int y0 = std::clamp(pt.y * 2 - s.radius, 0, maxY), y1 = std::clamp(pt.y * 2 + s.radius, 0, maxY);
            cv::Mat part = src(cv::Rect(x0, y0, x1 - x0 + tmpl.cols, y1 - y0 + tmpl.rows));
            double best;
            cv::Point loc;
            cv::minMaxLoc(scoreMap(part, tmpl, s.inverse), nullptr, &best, nullptr, &loc);
            pt = cv::Point(x0 + loc.x, y0 + loc.y);
            score = static_cast<float>(best);
        }
        return score;
    }

    // Best position of the template in the whole picture.
    float locate(const Search& s, cv::Point& pt)
    {
        double best;
        cv::minMaxLoc(scoreMap(s.src[s.level], s.tmpl[s.level], s.inverse), nullptr, &best, nullptr, &pt);
        return std::max(0.0f, refine(s, s.level, pt, static_cast<float>(best)));
    }

    bool fits(int w, int h, int tw, int th) { return tw > 0 && th > 0 && tw <= w && th <= h; }

    // The template turned by angle degrees (clockwise on screen) about its centre.
    cv::Mat rotated(const cv::Mat& tmpl, double angle)
    {
        cv::Mat out;
        cv::Mat m = cv::getRotationMatrix2D(cv::Point2f((tmpl.cols - 1) / 2.0f, (tmpl.rows - 1) / 2.0f), -angle, 1.0);
        cv::warpAffine(tmpl, out, m, tmpl.size(), cv::INTER_LINEAR, cv::BORDER_REPLICATE);
        return out;
    }
}

EVS_API float findMark(unsigned char* gray, int nWidth, int nStride, int nHeight,
                       unsigned char* tmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                       int nAccDeg, int nInaccuracyDeg, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative,
                       int* pnOffX, int* pnOffY)
{
    if (!fits(nWidth, nHeight, nWidthTmpl, nHeightTmpl))
        return 0;
    Search s = prepare(evs::wrap(gray, nWidth, nStride, nHeight), evs::wrap(tmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl),
                       nAccDeg, nInaccuracyDeg, bInverseSensative);
    cv::Point pt;
    float score = locate(s, pt);
    *pnOffX = pt.x;
    *pnOffY = pt.y;
    return score;
}

// As findMark, for a template turned by up to +-10 degrees: whole degrees first, then tenths
// around the best one. pfAngle receives the angle (clockwise on screen); the offset is the top-left
// corner of the unturned template box centred where the turned template matched.
EVS_API float findMarkWidthSmallAngle(unsigned char* gray, int nWidth, int nStride, int nHeight,
                                      unsigned char* tmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                                      int nAccDeg, int nInaccuracyDeg, bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative,
                                      int* pnOffX, int* pnOffY, float* pfAngle)
{
    if (!fits(nWidth, nHeight, nWidthTmpl, nHeightTmpl))
        return 0;
    cv::Mat src = evs::wrap(gray, nWidth, nStride, nHeight);
    cv::Mat tp = evs::wrap(tmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    float bestScore = -1, bestAngle = 0;
    cv::Point bestPt;
    auto tryAngle = [&](float angle) {
        cv::Point pt;
        float score = locate(prepare(src, rotated(tp, angle), nAccDeg, nInaccuracyDeg, bInverseSensative), pt);
        if (score > bestScore)
        {
            bestScore = score;
            bestAngle = angle;
            bestPt = pt;
        }
    };
    for (int a = -10; a <= 10; a++)
        tryAngle(static_cast<float>(a));
    float coarse = bestAngle;
    for (int k = -9; k <= 9; k++)
        if (k != 0)
            tryAngle(coarse + k * 0.1f);
    *pnOffX = bestPt.x;
    *pnOffY = bestPt.y;
    *pfAngle = bestAngle;
    return std::max(0.0f, bestScore);
}

// Every match scoring at least fMinMatch, best first, as OffX, OffY, Reliability (three floats
// each) into pfMI; matches closer than half a template to a better one are dropped. Returns the
// count written.
EVS_API int findMarkExt(unsigned char* gray, int nWidth, int nStride, int nHeight,
                        unsigned char* tmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                        int nAccDeg, int nInaccuracyDeg, float fMinMatch,
                        bool bUseMaskSrc, bool bUseMaskTmpl, bool bInverseSensative, float* pfMI, int nMILen)
{
    if (!fits(nWidth, nHeight, nWidthTmpl, nHeightTmpl))
        return 0;
    Search s = prepare(evs::wrap(gray, nWidth, nStride, nHeight), evs::wrap(tmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl),
                       nAccDeg, nInaccuracyDeg, bInverseSensative);
    int capacity = nMILen / 3;
    cv::Mat map = scoreMap(s.src[s.level], s.tmpl[s.level], s.inverse);
    // Coarse levels blur the peaks, so candidates are taken a little below the limit there.
    float coarseLimit = s.level > 0 ? fMinMatch - 0.2f : fMinMatch;
    cv::Size half(std::max(1, s.tmpl[s.level].cols / 2), std::max(1, s.tmpl[s.level].rows / 2));
    std::vector<std::pair<float, cv::Point>> found;
    for (int candidates = 0; candidates < capacity * 4 + 16; candidates++)
    {
        double best;
        cv::Point loc;
        cv::minMaxLoc(map, nullptr, &best, nullptr, &loc);
        if (best < coarseLimit)
            break;
        cv::rectangle(map, cv::Rect(loc - cv::Point(half), loc + cv::Point(half) + cv::Point(1, 1)), cv::Scalar(-2), cv::FILLED);
        cv::Point pt = loc;
        float score = refine(s, s.level, pt, static_cast<float>(best));
        if (score < fMinMatch)
            continue;
        bool near = false;
        for (const auto& f : found)
            near |= std::abs(f.second.x - pt.x) * 2 < nWidthTmpl && std::abs(f.second.y - pt.y) * 2 < nHeightTmpl;
        if (!near)
            found.emplace_back(score, pt);
    }
    std::stable_sort(found.begin(), found.end(), [](const auto& a, const auto& b) { return a.first > b.first; });
    int count = std::min(static_cast<int>(found.size()), capacity);
    for (int i = 0; i < count; i++)
    {
        pfMI[i * 3 + 0] = static_cast<float>(found[i].second.x);
        pfMI[i * 3 + 1] = static_cast<float>(found[i].second.y);
        pfMI[i * 3 + 2] = found[i].first;
    }
    return count;
}
