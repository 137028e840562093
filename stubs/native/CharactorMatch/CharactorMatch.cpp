// Stand-in for CharactorMatch.dll, the native feature ("charactor") template matcher behind 001's
// CharactorMatch, on 8-bit gray buffers (rows stride bytes apart; masks share their picture's
// stride, nonzero = inside, null = all). A loaded template keeps its feature points: the pixels
// whose gradient (about the gray step across an edge) reaches nContrast inside its mask, with their
// gradient directions. A match scores the cosine similarity between the template's field (unit
// gradients at its valid points, 0 elsewhere in its mask) and the picture's (unit gradients where
// they reach nContrast, 0 elsewhere) under the template centred there, turned 0, +1, -1, ... +-10
// degrees until a score reaches fSatisfiedMatchRatio. Results are angle (degrees, +x towards +y),
// centre x, y (where the template's pixel (w/2, h/2) lands) and reliability.
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <map>
#include <mutex>
#include <vector>

#define CM_API extern "C" __attribute__((visibility("default")))

namespace
{
    struct Feature
    {
        int x, y;
        float gx, gy;
        bool valid;
    };

    struct Tmpl
    {
        cv::Mat mask;
        std::vector<Feature> points;
    };

    struct Found
    {
        float angle, x, y, score;
        int id, w, h;
    };

    std::map<int, Tmpl> templates;
    std::mutex guard;

    cv::Mat wrap(const void* p, int w, int stride, int h) { return cv::Mat(h, w, CV_8UC1, const_cast<void*>(p), static_cast<size_t>(stride)); }

    // Unit gradients where the gradient reaches contrast inside the mask, 0 elsewhere.
    void field(const cv::Mat& gray, const cv::Mat& mask, int contrast, cv::Mat& ux, cv::Mat& uy)
    {
        cv::Mat mag;
        cv::Sobel(gray, ux, CV_32F, 1, 0, 3, 0.25);
        cv::Sobel(gray, uy, CV_32F, 0, 1, 3, 0.25);
        cv::magnitude(ux, uy, mag);
        cv::Mat off = mag < std::max(1, contrast);
        if (!mask.empty())
            off |= mask == 0;
        ux /= cv::max(mag, 1e-6);
        uy /= cv::max(mag, 1e-6);
        ux.setTo(0, off);
        uy.setTo(0, off);
    }

    // Best score per picture pixel (the template centred there) over the angle sweep, and its angle.
    void scoreMap(const Tmpl& t, const cv::Mat& ux, const cv::Mat& uy, const cv::Mat& edges, float satisfied, cv::Mat& best, cv::Mat& bestAngle)
    {
        int w = t.mask.cols, h = t.mask.rows, R = static_cast<int>(std::ceil(std::hypot(w, h) / 2)) + 1;
        int tcx = w / 2, tcy = h / 2;
        best = cv::Mat(ux.size(), CV_32F, cv::Scalar(-1));
        bestAngle = cv::Mat::zeros(ux.size(), CV_32F);
        for (int i = 0; i <= 20; i++)
        {
            float angle = static_cast<float>((i % 2 ? 1 : -1) * ((i + 1) / 2));
            double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a);
            cv::Mat kx = cv::Mat::zeros(2 * R + 1, 2 * R + 1, CV_32F), ky = kx.clone(), ke = kx.clone(), fx, fy, fe;
            for (int v = 0; v < ke.rows; v++)
                for (int u = 0; u < ke.cols; u++)
                {
                    int x = static_cast<int>(std::lround(tcx + (u - R) * c + (v - R) * s)), y = static_cast<int>(std::lround(tcy - (u - R) * s + (v - R) * c));
                    ke.at<float>(v, u) = x >= 0 && y >= 0 && x < w && y < h && t.mask.at<uchar>(y, x) != 0 ? 1.0f : 0.0f;
                }
            int n = 0;
            for (const Feature& p : t.points)
            {
                int dx = p.x - tcx, dy = p.y - tcy;
                int u = R + static_cast<int>(std::lround(dx * c - dy * s)), v = R + static_cast<int>(std::lround(dx * s + dy * c));
                if (!p.valid)
                {
                    ke.at<float>(v, u) = 0;
                    continue;
                }
                kx.at<float>(v, u) += static_cast<float>(p.gx * c - p.gy * s);
                ky.at<float>(v, u) += static_cast<float>(p.gx * s + p.gy * c);
                n++;
            }
            if (n == 0)
                return;
            cv::filter2D(ux, fx, CV_32F, kx, cv::Point(R, R), 0, cv::BORDER_CONSTANT);
            cv::filter2D(uy, fy, CV_32F, ky, cv::Point(R, R), 0, cv::BORDER_CONSTANT);
            cv::filter2D(edges, fe, CV_32F, ke, cv::Point(R, R), 0, cv::BORDER_CONSTANT);
            cv::sqrt(cv::max(fe * n, 1e-6), fe);
            cv::Mat score = (fx + fy) / fe, better = score > best;
            score.copyTo(best, better);
            bestAngle.setTo(angle, better);
            double top;
            cv::minMaxLoc(best, nullptr, &top);
            if (top >= satisfied)
                break;
        }
    }

    // Peaks of one template's map scoring at least minRatio, none within half a template of a better one.
    void peaks(const Tmpl& t, int id, const cv::Mat& image, const cv::Mat& mask, int contrast, float satisfied, float minRatio, size_t maxNum, std::vector<Found>& out)
    {
        cv::Mat ux, uy, best, angle;
        field(image, mask, contrast, ux, uy);
        scoreMap(t, ux, uy, ux.mul(ux) + uy.mul(uy), satisfied, best, angle);
        cv::Point half(t.mask.cols / 2, t.mask.rows / 2);
        for (size_t k = 0; k < maxNum; k++)
        {
            double score;
            cv::Point p;
            cv::minMaxLoc(best, nullptr, &score, nullptr, &p);
            if (score < minRatio || score < -1.5)
                break;
            out.push_back(Found{ angle.at<float>(p), static_cast<float>(p.x), static_cast<float>(p.y), std::max(0.0f, static_cast<float>(score)), id, t.mask.cols, t.mask.rows });
            cv::rectangle(best, cv::Rect(p - half, p + half + cv::Point(1, 1)), cv::Scalar(-2), cv::FILLED);
        }
    }

    // Matches of the templates ids, best first, each dropped when its centre lies within half the
    // two templates' mean size of a better one's; at most maxNum.
    std::vector<Found> find(const int* ids, int count, unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nContrast,
                            unsigned char* puchMask, float satisfied, float minRatio, size_t maxNum)
    {
        std::lock_guard<std::mutex> hold(guard);
        cv::Mat image = wrap(puchGray, nWidth, nStride, nHeight), mask = puchMask != nullptr ? wrap(puchMask, nWidth, nStride, nHeight) : cv::Mat();
        std::vector<Found> all, kept;
        for (int i = 0; i < count; i++)
            if (templates.count(ids[i]))
                peaks(templates[ids[i]], ids[i], image, mask, nContrast, satisfied, minRatio, maxNum, all);
        std::stable_sort(all.begin(), all.end(), [](const Found& a, const Found& b) { return a.score > b.score; });
        for (const Found& f : all)
        {
            bool near = false;
            for (const Found& k : kept)
                near |= std::fabs(f.x - k.x) * 4 < f.w + k.w && std::fabs(f.y - k.y) * 4 < f.h + k.h;
            if (!near && kept.size() < maxNum)
                kept.push_back(f);
        }
        return kept;
    }

    void put(const Found& f, float* o)
    {
        o[0] = f.angle;
        o[1] = f.x;
        o[2] = f.y;
        o[3] = f.score;
    }
}

// nTmplID >= 0 loads (or replaces) that ID, a negative one takes the next free ID; returns the ID,
// or -1 when no pixel of the template reaches nContrast.
CM_API int loadTemplate(int nTmplID, unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nContrast, unsigned char* puchMask)
{
    cv::Mat gray = wrap(puchGray, nWidth, nStride, nHeight), ux, uy;
    Tmpl t;
    t.mask = puchMask != nullptr ? wrap(puchMask, nWidth, nStride, nHeight).clone() : cv::Mat(gray.size(), CV_8U, cv::Scalar(255));
    field(gray, t.mask, nContrast, ux, uy);
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
            if (ux.at<float>(y, x) != 0 || uy.at<float>(y, x) != 0)
                t.points.push_back(Feature{ x, y, ux.at<float>(y, x), uy.at<float>(y, x), true });
    // At most 1000 points (the wrapper's buffer): every k-th is kept.
    size_t k = (t.points.size() + 999) / 1000;
    for (size_t i = 0; k > 1 && i * k < t.points.size(); i++)
        t.points[i] = t.points[i * k];
    if (k > 1)
        t.points.resize((t.points.size() + k - 1) / k);
    if (t.points.empty())
        return -1;
    std::lock_guard<std::mutex> hold(guard);
    if (nTmplID < 0)
        nTmplID = templates.empty() ? 0 : templates.rbegin()->first + 1;
    templates[nTmplID] = t;
    return nTmplID;
}

CM_API void unloadTemplate(int nTmplID)
{
    std::lock_guard<std::mutex> hold(guard);
    templates.erase(nTmplID);
}

// x, y, valid (1/0) per feature point; returns the count written.
CM_API int getTemplateCharactor(int nTmplID, int* pnPoint3isBuff, int nBuffLen)
{
    std::lock_guard<std::mutex> hold(guard);
    if (!templates.count(nTmplID))
        return 0;
    const auto& points = templates[nTmplID].points;
    int n = std::min(static_cast<int>(points.size()), nBuffLen / 3);
    for (int i = 0; i < n; i++)
    {
        pnPoint3isBuff[i * 3] = points[i].x;
        pnPoint3isBuff[i * 3 + 1] = points[i].y;
        pnPoint3isBuff[i * 3 + 2] = points[i].valid ? 1 : 0;
    }
    return n;
}

// Flags per point in getTemplateCharactor's order; an invalid point is left out of matching, with
// the picture's edges under it.
CM_API void setInvalidCharactor(int nTmplID, int* pnCharactorValid, int nCharactorNum)
{
    std::lock_guard<std::mutex> hold(guard);
    if (!templates.count(nTmplID))
        return;
    auto& points = templates[nTmplID].points;
    for (int i = 0; i < nCharactorNum && i < static_cast<int>(points.size()); i++)
        points[i].valid = pnCharactorValid[i] != 0;
}

// Refines pfMatchInfo4f (angle, centre x, y, reliability) of a gray template: the normalised
// correlation of its masked pixels is searched within +-3 pixels and +-2 degrees (then tenths).
CM_API void correct(unsigned char* puchGray, int nWidth, int nStride, int nHeight, unsigned char* puchGrayTmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
                    float* pfMatchInfo4f, unsigned char* puchTmplMask)
{
    cv::Mat img = wrap(puchGray, nWidth, nStride, nHeight), t = wrap(puchGrayTmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    cv::Mat m = puchTmplMask != nullptr ? wrap(puchTmplMask, nWidthTmpl, nStrideTmpl, nHeightTmpl) : cv::Mat();
    auto ncc = [&](float angle, float cx, float cy) {
        double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a), n = 0, sa = 0, sb = 0, saa = 0, sbb = 0, sab = 0;
        for (int y = 0; y < t.rows; y++)
            for (int x = 0; x < t.cols; x++)
            {
                double dx = x - (t.cols - 1) / 2.0, dy = y - (t.rows - 1) / 2.0;
                int ix = static_cast<int>(std::lround(cx + dx * c - dy * s)), iy = static_cast<int>(std::lround(cy + dx * s + dy * c));
                if ((!m.empty() && m.at<uchar>(y, x) == 0) || ix < 0 || iy < 0 || ix >= img.cols || iy >= img.rows)
                    continue;
                double p = t.at<uchar>(y, x), q = img.at<uchar>(iy, ix);
                n++, sa += p, sb += q, saa += p * p, sbb += q * q, sab += p * q;
            }
        double va = saa - sa * sa / std::max(n, 1.0), vb = sbb - sb * sb / std::max(n, 1.0);
        return va > 1e-9 && vb > 1e-9 ? static_cast<float>((sab - sa * sb / n) / std::sqrt(va * vb)) : 0.0f;
    };
    float best[4] = { pfMatchInfo4f[0], pfMatchInfo4f[1], pfMatchInfo4f[2], -2 };
    auto sweep = [&](float a0, float x0, float y0, float span, float step) {
        for (float a = a0 - span; a <= a0 + span + 1e-4f; a += step)
            for (int dy = -3; dy <= 3; dy++)
                for (int dx = -3; dx <= 3; dx++)
                {
                    float s = ncc(a, x0 + dx, y0 + dy);
                    if (s > best[3])
                        best[0] = a, best[1] = x0 + dx, best[2] = y0 + dy, best[3] = s;
                }
    };
    sweep(pfMatchInfo4f[0], pfMatchInfo4f[1], pfMatchInfo4f[2], 2, 0.5f);
    sweep(best[0], best[1], best[2], 0.4f, 0.1f);
    std::copy(best, best + 3, pfMatchInfo4f);
    pfMatchInfo4f[3] = std::max(0.0f, best[3]);
}

CM_API void match(int nTmplID, unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nContrast, unsigned char* puchMask, float fSatisfiedMatchRatio, float* pfMatchInfo4f)
{
    auto found = find(&nTmplID, 1, puchGray, nWidth, nStride, nHeight, nContrast, puchMask, fSatisfiedMatchRatio, -1, 1);
    put(found.empty() ? Found{ 0, 0, 0, 0, 0, 0, 0 } : found[0], pfMatchInfo4f);
}

CM_API int matchMul(int nTmplID, unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nContrast, unsigned char* puchMask,
                    float fSatisfiedMatchRatio, float fMinMatchRatio, float* pfMatchInfo4fBuff, int nBuffLen)
{
    auto found = find(&nTmplID, 1, puchGray, nWidth, nStride, nHeight, nContrast, puchMask, fSatisfiedMatchRatio, fMinMatchRatio, nBuffLen / 4);
    for (size_t i = 0; i < found.size(); i++)
        put(found[i], pfMatchInfo4fBuff + i * 4);
    return static_cast<int>(found.size());
}

// As matchMul over several templates; a fifth float per match names the template's ID.
CM_API int matchMultiTemplate(int* pnTmplID, int nTmplNum, unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nContrast, unsigned char* puchMask,
                              float fSatisfiedMatchRatio, float fMinMatchRatio, float* pfMatchInfo5fsBuff, int nBuffLen)
{
    auto found = find(pnTmplID, nTmplNum, puchGray, nWidth, nStride, nHeight, nContrast, puchMask, fSatisfiedMatchRatio, fMinMatchRatio, nBuffLen / 5);
    for (size_t i = 0; i < found.size(); i++)
    {
        put(found[i], pfMatchInfo5fsBuff + i * 5);
        pfMatchInfo5fsBuff[i * 5 + 4] = static_cast<float>(found[i].id);
    }
    return static_cast<int>(found.size());
}
