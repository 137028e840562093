// Stand-in for Gray8Process.dll: helpers shared by its sources.
#include "Gray8Process.h"
#include <algorithm>
#include <cmath>

cv::Mat g8::maskOf(const uchar* mask, int width, int stride, int height)
{
    if (mask == nullptr)
        return cv::Mat(height, width, CV_8UC1, cv::Scalar(255));
    return wrap(const_cast<uchar*>(mask), width, stride, height) != 0;
}

void g8::applyTable(uchar* gray, int width, int stride, int height, const uchar* table, const uchar* mask)
{
    for (int y = 0; y < height; y++)
    {
        uchar* p = gray + static_cast<size_t>(y) * stride;
        const uchar* m = mask != nullptr ? mask + static_cast<size_t>(y) * stride : nullptr;
        for (int x = 0; x < width; x++)
            if (m == nullptr || m[x])
                p[x] = table[p[x]];
    }
}

long g8::histogram(const uchar* gray, int width, int stride, int height, const uchar* mask, long* hist)
{
    std::fill(hist, hist + 256, 0L);
    long count = 0;
    for (int y = 0; y < height; y++)
        for (int x = 0; x < width; x++)
        {
            size_t i = static_cast<size_t>(y) * stride + x;
            if (mask == nullptr || mask[i])
            {
                hist[gray[i]]++;
                count++;
            }
        }
    return count;
}

void g8::histogramEnds(const long* hist, long count, float fBlackCut, float fWhiteCut, int& start, int& end)
{
    double sum = 0;
    start = 0;
    while (start < 255 && (sum += hist[start]) <= fBlackCut * count)
        start++;
    sum = 0;
    end = 255;
    while (end > start && (sum += hist[end]) <= fWhiteCut * count)
        end--;
}

int g8::otsu(const long* hist)
{
    double total = 0, weighted = 0;
    for (int i = 0; i < 256; i++)
    {
        total += hist[i];
        weighted += static_cast<double>(i) * hist[i];
    }
    double count0 = 0, sum0 = 0, best = -1;
    int threshold = 0;
    for (int t = 0; t < 255; t++)
    {
        count0 += hist[t];
        sum0 += static_cast<double>(t) * hist[t];
        double count1 = total - count0;
        if (count0 == 0 || count1 == 0)
            continue;
        double d = sum0 / count0 - (weighted - sum0) / count1;
        double between = count0 * count1 * d * d;
        if (between > best)
        {
            best = between;
            threshold = t;
        }
    }
    return threshold;
}

uchar g8::clamp8(double v)
{
    return static_cast<uchar>(std::min(255.0, std::max(0.0, std::round(v))));
}
