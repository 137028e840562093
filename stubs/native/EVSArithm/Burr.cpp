// Stand-in for EVSArithm.dll: burrs (flaws) along a straight or nearly straight edge.
//
// The polyline through the path vertices is sampled every pixel. Across it, a strip reaches R
// pixels to both sides (R: a little more than the largest flaw height). "Outer" is the side the
// polyline faces: the left-hand side of its direction of travel in image coordinates (x right,
// y down); "inner" is the other side. The gray levels of the two sides are the medians of the strip's
// far rows; the edge in each column is where the profile crosses their mean nearest the polyline,
// and the base edge is the median of those positions over 2 * nFlawMaxWidth + 1 columns, so that
// anything narrower than nFlawMaxWidth stands out from it. Pixels more than one pixel away from
// the base edge whose gray differs from their side's level by more than nContrast (brighter: a
// bright flaw, darker: a dark flaw) are flaw pixels; connected flaw pixels form one flaw:
// width along the edge, height across it, size in pixels, thickness its farthest reach from the
// base edge, adhesion its pixels within two pixels of the base edge.
#include "EVSArithm.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

namespace
{
    struct Sample
    {
        cv::Point2f pos, dir, outer;
    };

    float median(std::vector<float> v)
    {
        if (v.empty())
            return NAN;
        auto mid = v.begin() + v.size() / 2;
        std::nth_element(v.begin(), mid, v.end());
        return *mid;
    }

    std::vector<Sample> sampleLine(const float* verts, int count)
    {
        std::vector<Sample> samples;
        for (int i = 0; i + 1 < count; i++)
        {
            cv::Point2f a(verts[i * 2], verts[i * 2 + 1]), b(verts[i * 2 + 2], verts[i * 2 + 3]);
            float len = static_cast<float>(cv::norm(b - a));
            if (len <= 0)
                continue;
            cv::Point2f dir = (b - a) / len;
            int steps = std::max(1, static_cast<int>(std::ceil(len)));
            bool last = i + 2 == count;
            for (int k = 0; k < steps + (last ? 1 : 0); k++)
                samples.push_back({ a + (b - a) * (static_cast<float>(k) / steps), dir, cv::Point2f(dir.y, -dir.x) });
        }
        return samples;
    }
}

EVS_API int detectBorderBurr(unsigned char* gray, int nWidth, int nStride, int nHeight,
                             const float* pfPathVerts, int nPathVertCount,
                             int nFlawMinThickness, int nFlawMinSize, int nFlawMaxWidth, int nFlawMinHeight, int nFlawMaxHeight,
                             int nContrast, int nMinAdhesionStrength, int nFindBrightOrDark, int nFindInnerOrOuter,
                             int* pnFlawInfo, int nFlawInfoLen, unsigned char* mask, bool bBorderCurve, float* pfBorderCurve)
{
    std::vector<Sample> samples = sampleLine(pfPathVerts, nPathVertCount);
    int cols = static_cast<int>(samples.size());
    if (cols == 0)
        return 0;
    cv::Mat img = evs::wrap(gray, nWidth, nStride, nHeight);
    int reach = std::max({ nFlawMaxHeight > 0 ? nFlawMaxHeight : 20, nFlawMinHeight, nFlawMinThickness, 3 }) + 3;
    int rows = 2 * reach + 1;

    // strip(j, s): gray at sample s, offset t = j - reach towards the outer side; NaN outside the
    // picture or under the mask.
    cv::Mat strip(rows, cols, CV_32F);
    for (int s = 0; s < cols; s++)
    {
        for (int j = 0; j < rows; j++)
        {
            cv::Point2f p = samples[s].pos + samples[s].outer * static_cast<float>(j - reach);
            int x = static_cast<int>(std::floor(p.x)), y = static_cast<int>(std::floor(p.y));
            float v = NAN;
            if (x >= 0 && y >= 0 && x + 1 < nWidth && y + 1 < nHeight)
            {
                float fx = p.x - x, fy = p.y - y;
                v = (img.at<uchar>(y, x) * (1 - fx) + img.at<uchar>(y, x + 1) * fx) * (1 - fy) +
                    (img.at<uchar>(y + 1, x) * (1 - fx) + img.at<uchar>(y + 1, x + 1) * fx) * fy;
                int rx = cvRound(p.x), ry = cvRound(p.y);
                if (mask != nullptr && mask[static_cast<size_t>(ry) * nStride + rx] != 0)
                    v = NAN;
            }
            strip.at<float>(j, s) = v;
        }
    }

    std::vector<float> innerValues, outerValues;
    for (int s = 0; s < cols; s++)
    {
        for (int k = 0; k < 3; k++)
        {
            float vi = strip.at<float>(k, s), vo = strip.at<float>(rows - 1 - k, s);
            if (!std::isnan(vi)) innerValues.push_back(vi);
            if (!std::isnan(vo)) outerValues.push_back(vo);
        }
    }
    float innerLevel = median(innerValues), outerLevel = median(outerValues);
    if (std::isnan(innerLevel) || std::isnan(outerLevel))
        return 0;

    // Edge position of each column, then the base edge.
    float mid = (innerLevel + outerLevel) / 2;
    std::vector<float> edge(cols, NAN), base(cols, 0);
    for (int s = 0; s < cols && innerLevel != outerLevel; s++)
    {
        for (int d = 0; d < reach && std::isnan(edge[s]); d++)
        {
            for (int j : { reach + d, reach - d - 1 })
            {
                float a = strip.at<float>(j, s) - mid, b = strip.at<float>(j + 1, s) - mid;
                if (!std::isnan(a) && !std::isnan(b) && (a == 0 || (a < 0) != (b < 0)))
                {
                    edge[s] = (j - reach) + (a == b ? 0 : a / (a - b));
                    break;
                }
            }
        }
    }
    int window = nFlawMaxWidth > 0 ? nFlawMaxWidth : 10;
    for (int s = 0; s < cols; s++)
    {
        std::vector<float> near;
        for (int k = std::max(0, s - window); k <= std::min(cols - 1, s + window); k++)
            if (!std::isnan(edge[k]))
                near.push_back(edge[k]);
        base[s] = near.empty() ? 0 : median(near);
    }

    cv::Mat flaw = cv::Mat::zeros(rows, cols, CV_8U);
    for (int s = 0; s < cols; s++)
    {
        for (int j = 0; j < rows; j++)
        {
            float v = strip.at<float>(j, s), d = (j - reach) - base[s];
            if (std::isnan(v) || std::fabs(d) < 1)
                continue;
            bool outer = d > 0;
            float diff = v - (outer ? outerLevel : innerLevel);
            if (std::fabs(diff) <= nContrast)
                continue;
            if ((nFindBrightOrDark > 0 && diff < 0) || (nFindBrightOrDark < 0 && diff > 0) ||
                (nFindInnerOrOuter > 0 && !outer) || (nFindInnerOrOuter < 0 && outer))
                continue;
            flaw.at<uchar>(j, s) = 255;
        }
    }

    cv::Mat labels, stats, centroids;
    int labelCount = cv::connectedComponentsWithStats(flaw, labels, stats, centroids, 8, CV_32S);
    std::vector<float> thickness(labelCount, 0);
    std::vector<int> adhesion(labelCount, 0);
    for (int s = 0; s < cols; s++)
    {
        for (int j = 0; j < rows; j++)
        {
            int l = labels.at<int>(j, s);
            float d = std::fabs((j - reach) - base[s]);
            thickness[l] = std::max(thickness[l], d);
            if (d < 2)
                adhesion[l]++;
        }
    }

    std::vector<std::vector<int>> found;
    for (int l = 1; l < labelCount; l++)
    {
        int width = stats.at<int>(l, cv::CC_STAT_WIDTH), height = stats.at<int>(l, cv::CC_STAT_HEIGHT);
        int size = stats.at<int>(l, cv::CC_STAT_AREA);
        if (thickness[l] <= nFlawMinThickness || size < nFlawMinSize || (nFlawMaxWidth > 0 && width >= nFlawMaxWidth) ||
            height <= nFlawMinHeight || (nFlawMaxHeight > 0 && height > nFlawMaxHeight) || adhesion[l] < nMinAdhesionStrength)
            continue;
        const Sample& at = samples[std::clamp(cvRound(centroids.at<double>(l, 0)), 0, cols - 1)];
        cv::Point2f centre = at.pos + at.outer * static_cast<float>(centroids.at<double>(l, 1) - reach);
        int angle = cvRound(std::atan2(at.dir.y, at.dir.x) * 180 / CV_PI);
        found.push_back({ cvRound(centre.x), cvRound(centre.y), width, height, angle, size });
    }
    std::stable_sort(found.begin(), found.end(), [](const auto& a, const auto& b) { return a[5] > b[5]; });
    int count = std::min(static_cast<int>(found.size()), nFlawInfoLen / 6);
    for (int i = 0; i < count; i++)
        std::copy(found[i].begin(), found[i].end(), pnFlawInfo + i * 6);

    // The refined edge: ten points per path vertex, evenly spread over the samples.
    if (bBorderCurve && pfBorderCurve != nullptr)
    {
        int points = nPathVertCount * 10;
        for (int k = 0; k < points; k++)
        {
            int s = points > 1 ? static_cast<int>(std::lround(static_cast<double>(k) * (cols - 1) / (points - 1))) : 0;
            cv::Point2f p = samples[s].pos + samples[s].outer * base[s];
            pfBorderCurve[k * 2] = p.x;
            pfBorderCurve[k * 2 + 1] = p.y;
        }
    }
    return count;
}
