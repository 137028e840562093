// Stand-in for AnalyseArea.dll: helpers shared by the entry points.
#include "AnalyseArea.h"
#include <opencv2/imgproc.hpp>
#include <cmath>
#include <mutex>

namespace aa
{
    int backLevel(const cv::Mat& gray)
    {
        cv::Mat split;
        int t = static_cast<int>(cv::threshold(gray, split, 0, 255, cv::THRESH_BINARY | cv::THRESH_OTSU));
        long hist[256] = {0};
        for (int y = 0; y < gray.rows; y++)
        {
            const unsigned char* p = gray.ptr<unsigned char>(y);
            for (int x = 0; x < gray.cols; x++)
                hist[p[x]]++;
        }
        long count = 0;
        for (int v = t + 1; v < 256; v++)
            count += hist[v];
        if (count == 0)
            return t;
        long half = (count + 1) / 2, seen = 0;
        for (int v = t + 1; v < 256; v++)
        {
            seen += hist[v];
            if (seen >= half)
                return v;
        }
        return 255;
    }

    cv::Mat material(const cv::Mat& gray, int brightErr)
    {
        cv::Mat mask;
        cv::compare(gray, cv::Scalar(backLevel(gray) - brightErr), mask, cv::CMP_LT);
        return mask;
    }

    void flatField(cv::Mat& gray, const cv::Mat& back)
    {
        cv::Mat b, g;
        back.convertTo(b, CV_32F);
        cv::max(b, 1.0, b);
        gray.convertTo(g, CV_32F);
        g = g.mul(1.0 / b) * cv::mean(back)[0];
        g.convertTo(gray, CV_8U);
    }

    void fillHoles(cv::Mat& mask, int maxSize)
    {
        if (maxSize <= 0)
            return;
        cv::Mat back = mask == 0, labels, stats, centroids;
        int n = cv::connectedComponentsWithStats(back, labels, stats, centroids, 4);
        for (int i = 1; i < n; i++)
        {
            int x = stats.at<int>(i, cv::CC_STAT_LEFT), y = stats.at<int>(i, cv::CC_STAT_TOP);
            int w = stats.at<int>(i, cv::CC_STAT_WIDTH), h = stats.at<int>(i, cv::CC_STAT_HEIGHT);
            bool border = x == 0 || y == 0 || x + w == mask.cols || y + h == mask.rows;
            if (!border && stats.at<int>(i, cv::CC_STAT_AREA) <= maxSize)
                mask.setTo(255, labels == i);
        }
    }

    void openTimes(cv::Mat& mask, int times)
    {
        if (times > 0)
            cv::morphologyEx(mask, mask, cv::MORPH_OPEN, cv::Mat::ones(3, 3, CV_8U), cv::Point(-1, -1), times);
    }

    void rotatedCrop(const cv::Mat& src, cv::Mat& dst, float cx, float cy, float angle, int backVal)
    {
        double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a);
        double u0 = (dst.cols - 1) / 2.0, v0 = (dst.rows - 1) / 2.0;
        // dst (u, v) takes src at centre + R(angle) * (u - u0, v - v0).
        cv::Mat m = (cv::Mat_<double>(2, 3) << c, -s, cx - c * u0 + s * v0, s, c, cy - s * u0 - c * v0);
        cv::warpAffine(src, dst, m, dst.size(), cv::INTER_LINEAR | cv::WARP_INVERSE_MAP,
            cv::BORDER_CONSTANT, cv::Scalar(backVal));
    }

    double correlation(const cv::Mat& a, const cv::Mat& b)
    {
        cv::Scalar ma, sa, mb, sb;
        cv::meanStdDev(a, ma, sa);
        cv::meanStdDev(b, mb, sb);
        if (sa[0] < 1e-6 || sb[0] < 1e-6)
            return 0;
        cv::Mat fa, fb;
        a.convertTo(fa, CV_64F, 1, -ma[0]);
        b.convertTo(fb, CV_64F, 1, -mb[0]);
        return fa.dot(fb) / (sa[0] * sb[0] * static_cast<double>(a.total()));
    }

    namespace
    {
        std::mutex s_maskLock;
        cv::Mat s_lastMask;
    }

    void setLastMask(const cv::Mat& mask)
    {
        std::lock_guard<std::mutex> lock(s_maskLock);
        s_lastMask = mask.clone();
    }

    cv::Mat lastMask(cv::Size size)
    {
        std::lock_guard<std::mutex> lock(s_maskLock);
        return s_lastMask.size() == size ? s_lastMask.clone() : cv::Mat();
    }
}
