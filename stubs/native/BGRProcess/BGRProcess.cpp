// Stand-in for BGRProcess.dll, the native colour library behind 001's BGRProcess (also called by
// 013's HikVision camera for DIB2GrayExt): the 24 entry points 001's DllInterface declares, with
// its arguments. A DIB is 24-bit B,G,R, top row first; where no stride is passed its rows are
// padded to 4 bytes as in GDI+ bitmaps. Angles are degrees, turning +x towards +y.
// DIB2GrayExt's nGrayType: 3, 4, 5 take the B, G or R channel; 6, 7, 8 (013's "LCL0" colour space)
// take how far B, G or R stands above the mean of the other two (0 where it does not); any other
// type gives the luminance 0.299 R + 0.587 G + 0.114 B.
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

#define BGR_API extern "C" __attribute__((visibility("default")))

typedef unsigned char uchar;

namespace
{
    int aligned(int bytes) { return (bytes + 3) & ~3; }

    cv::Mat dib(void* p, int w, int h, int stride = 0) { return cv::Mat(h, w, CV_8UC3, p, stride ? stride : aligned(w * 3)); }

    cv::Mat gray(void* p, int w, int h, int stride) { return cv::Mat(h, w, CV_8UC1, p, stride); }

    // Warps the DIB in place by the forward 2x3 matrix m (source to destination), uncovered pixels
    // getting the background colour.
    void warpInPlace(cv::Mat image, const cv::Mat& m, int interp, cv::Scalar back = cv::Scalar())
    {
        cv::Mat src = image.clone();
        cv::warpAffine(src, image, m, image.size(), interp, cv::BORDER_CONSTANT, back);
    }

    // Forward matrix turning by angle degrees about (cx, cy).
    cv::Mat turn(double angle, double cx, double cy, double sx = 1, double sy = 1, double ox = 0, double oy = 0)
    {
        double a = angle * CV_PI / 180, c = std::cos(a), s = std::sin(a);
        return (cv::Mat_<double>(2, 3) << sx * c, -sx * s, cx + ox - sx * (c * cx - s * cy),
                                          sy * s, sy * c, cy + oy - sy * (s * cx + c * cy));
    }

    // 256-entry table for out = 255 * (in * gain / 255) ^ (1 / gamma); gamma <= 0 is 1.
    cv::Mat gammaTable(float gamma, float gain)
    {
        cv::Mat table(1, 256, CV_8U);
        double g = gamma > 0 ? gamma : 1.0;
        for (int i = 0; i < 256; i++)
            table.at<uchar>(i) = cv::saturate_cast<uchar>(255.0 * std::pow(std::min(1.0, i * gain / 255.0), 1.0 / g));
        return table;
    }

    void gammaWB(cv::Mat image, float gR, float gG, float gB, float wR, float wG, float wB)
    {
        std::vector<cv::Mat> ch;
        cv::split(image, ch);
        cv::LUT(ch[0], gammaTable(gB, wB), ch[0]);
        cv::LUT(ch[1], gammaTable(gG, wG), ch[1]);
        cv::LUT(ch[2], gammaTable(gR, wR), ch[2]);
        cv::merge(ch, image);
    }
}

BGR_API void DIB2GrayExt(unsigned char* puchDIB, unsigned char* puchGray, int nWidth, int nStrideDIB, int nStrideGray, int nHeight, int nGrayType)
{
    for (int y = 0; y < nHeight; y++)
    {
        const unsigned char* s = puchDIB + static_cast<long>(y) * nStrideDIB;
        unsigned char* d = puchGray + static_cast<long>(y) * nStrideGray;
        for (int x = 0; x < nWidth; x++, s += 3)
        {
            int value;
            if (nGrayType >= 3 && nGrayType <= 5)
            {
                value = s[nGrayType - 3];
            }
            else if (nGrayType >= 6 && nGrayType <= 8)
            {
                int c = nGrayType - 6;
                value = s[c] - (s[(c + 1) % 3] + s[(c + 2) % 3] + 1) / 2;
            }
            else
            {
                value = static_cast<int>(std::lround(0.299 * s[2] + 0.587 * s[1] + 0.114 * s[0]));
            }
            d[x] = static_cast<unsigned char>(std::min(255, std::max(0, value)));
        }
    }
}

// Luminance; the gray rows are padded to 4 bytes when bGrayAligned, else width bytes.
BGR_API void DIB2Gray(uchar* puchDIB, uchar* puchGray, int nWidth, int nHeight, bool bGrayAligned)
{
    cv::Mat out = gray(puchGray, nWidth, nHeight, bGrayAligned ? aligned(nWidth) : nWidth);
    cv::cvtColor(dib(puchDIB, nWidth, nHeight), out, cv::COLOR_BGR2GRAY);
}

// The channel (B, G or R) with the largest spread of values, which shows the most detail.
BGR_API void DIB2GrayMaxDetail(uchar* puchDIB, uchar* puchGray, int nWidth, int nHeight, int nStrideGray)
{
    cv::Mat mean, dev;
    cv::meanStdDev(dib(puchDIB, nWidth, nHeight), mean, dev);
    int best = 0;
    for (int c = 1; c < 3; c++)
        if (dev.at<double>(c) > dev.at<double>(best))
            best = c;
    cv::extractChannel(dib(puchDIB, nWidth, nHeight), gray(puchGray, nWidth, nHeight, nStrideGray), best);
}

// nChannel 0, 1, 2: B, G, R; 3: the largest of the three.
BGR_API void getChannel(uchar* puchDIB, uchar* puchGray, int nWidth, int nHeight, int nGrayStride, int nChannel)
{
    cv::Mat src = dib(puchDIB, nWidth, nHeight), out = gray(puchGray, nWidth, nHeight, nGrayStride);
    if (nChannel >= 0 && nChannel < 3)
    {
        cv::extractChannel(src, out, nChannel);
        return;
    }
    std::vector<cv::Mat> ch;
    cv::split(src, ch);
    cv::max(cv::max(ch[0], ch[1]), ch[2], out);
}

BGR_API void setChannel(uchar* puchDIB, uchar* puchGray, int nWidth, int nHeight, int nGrayStride, int nChannel)
{
    if (nChannel >= 0 && nChannel < 3)
        cv::insertChannel(gray(puchGray, nWidth, nHeight, nGrayStride), dib(puchDIB, nWidth, nHeight), nChannel);
}

BGR_API void fromChannel(uchar* puchDIB, uchar* puchChannelB, uchar* puchChannelG, uchar* puchChannelR, int nWidth, int nHeight, int nStrideDIB, int nStrideGray)
{
    std::vector<cv::Mat> ch = { gray(puchChannelB, nWidth, nHeight, nStrideGray), gray(puchChannelG, nWidth, nHeight, nStrideGray),
                                gray(puchChannelR, nWidth, nHeight, nStrideGray) };
    cv::Mat out = dib(puchDIB, nWidth, nHeight, nStrideDIB);
    cv::merge(ch, out);
}

BGR_API void exchangeRBChannel(uchar* puchDIB, int nWidth, int nHeight)
{
    cv::Mat image = dib(puchDIB, nWidth, nHeight);
    cv::cvtColor(image.clone(), image, cv::COLOR_BGR2RGB);
}

// "Three-multiple" (三次) scaling: bicubic.
BGR_API void scaleWithThreeMutiple(uchar* pchSrcDIB, int nSrcWidth, int nSrcHeight, uchar* pchDestDIB, int nDstWidth, int nDstHeight)
{
    cv::Mat out = dib(pchDestDIB, nDstWidth, nDstHeight);
    cv::resize(dib(pchSrcDIB, nSrcWidth, nSrcHeight), out, out.size(), 0, 0, cv::INTER_CUBIC);
}

BGR_API void scaleTwoLinear(uchar* pchSrcDIB, int nSrcWidth, int nSrcHeight, uchar* pchDestDIB, int nDstWidth, int nDstHeight)
{
    cv::Mat out = dib(pchDestDIB, nDstWidth, nDstHeight);
    cv::resize(dib(pchSrcDIB, nSrcWidth, nSrcHeight), out, out.size(), 0, 0, cv::INTER_LINEAR);
}

// Stretches the values so that the darkest fCutEdge of all samples become 0 (bDark) and the
// brightest fCutEdge become 255 (bBright).
BGR_API void adjustBrightness(uchar* puchDIB, int nWidth, int nHeight, float fCutEdge, bool bDark, bool bBright)
{
    cv::Mat image = dib(puchDIB, nWidth, nHeight);
    std::vector<double> hist(256, 0);
    for (int y = 0; y < nHeight; y++)
        for (const uchar* p = image.ptr<uchar>(y), *e = p + nWidth * 3; p < e; p++)
            hist[*p]++;
    double cut = std::max(0.0f, fCutEdge) * nWidth * nHeight * 3, sum = 0;
    int lo = 0, hi = 255;
    if (bDark)
        for (sum = hist[0]; lo < 254 && sum < cut; sum += hist[++lo]) {}
    if (bBright)
        for (sum = hist[255]; hi > 1 && sum < cut; sum += hist[--hi]) {}
    if (hi <= lo)
        return;
    cv::Mat table(1, 256, CV_8U);
    for (int i = 0; i < 256; i++)
        table.at<uchar>(i) = cv::saturate_cast<uchar>((i - lo) * 255.0 / (hi - lo));
    cv::LUT(image, table, image);
}

// Left to right when bFlipHer, else top to bottom.
BGR_API void flip(uchar* puchDIB, int nWidth, int nHeight, bool bFlipHer)
{
    cv::Mat image = dib(puchDIB, nWidth, nHeight);
    cv::flip(image.clone(), image, bFlipHer ? 1 : 0);
}

// The sub-image at (nStartX, nStartY); parts outside the image are black.
BGR_API void getSubDIB(uchar* puchDIB, int nWidth, int nHeight, uchar* puchSubDIB, int nSubWidth, int nSubHeight, int nStartX, int nStartY)
{
    cv::Mat sub = dib(puchSubDIB, nSubWidth, nSubHeight);
    sub.setTo(cv::Scalar::all(0));
    cv::Rect r = cv::Rect(nStartX, nStartY, nSubWidth, nSubHeight) & cv::Rect(0, 0, nWidth, nHeight);
    if (!r.empty())
        dib(puchDIB, nWidth, nHeight)(r).copyTo(sub(r - cv::Point(nStartX, nStartY)));
}

// The sub-image centred at (nCenterX, nCenterY) whose axes are turned by fAngle; outside is black.
BGR_API void getSubDIB1(uchar* puchDIB, int nWidth, int nHeight, uchar* puchSubDIB, int nSubWidth, int nSubHeight, int nCenterX, int nCenterY, float fAngle)
{
    cv::Mat m = turn(fAngle, nSubWidth / 2, nSubHeight / 2, 1, 1, nCenterX - nSubWidth / 2, nCenterY - nSubHeight / 2);
    cv::Mat sub = dib(puchSubDIB, nSubWidth, nSubHeight);
    cv::warpAffine(dib(puchDIB, nWidth, nHeight), sub, m, sub.size(), cv::INTER_LINEAR | cv::WARP_INVERSE_MAP, cv::BORDER_CONSTANT);
}

BGR_API void setSubDIB(uchar* puchDIB, int nWidth, int nHeight, uchar* puchSubDIB, int nSubWidth, int nSubHeight, int nStartX, int nStartY)
{
    cv::Rect r = cv::Rect(nStartX, nStartY, nSubWidth, nSubHeight) & cv::Rect(0, 0, nWidth, nHeight);
    if (!r.empty())
        dib(puchSubDIB, nSubWidth, nSubHeight)(r - cv::Point(nStartX, nStartY)).copyTo(dib(puchDIB, nWidth, nHeight)(r));
}

// Turned about the base point, scaled about it, then moved; uncovered pixels are black.
BGR_API void transform(uchar* puchDIB, int nWidth, int nHeight, int nRotBaseX, int nRotBaseY, float fAngle, int nOffX, int nOffY, float fScaleW, float fScaleH)
{
    warpInPlace(dib(puchDIB, nWidth, nHeight), turn(fAngle, nRotBaseX, nRotBaseY, fScaleW, fScaleH, nOffX, nOffY), cv::INTER_LINEAR);
}

BGR_API void rotate(uchar* puchDIB, int nWidth, int nHeight, float fAngle, float fCenterX, float fCenterY, int nBackR, int nBackG, int nBackB)
{
    warpInPlace(dib(puchDIB, nWidth, nHeight), turn(fAngle, fCenterX, fCenterY), cv::INTER_LINEAR, cv::Scalar(nBackB, nBackG, nBackR));
}

// As rotate, with the nearest pixel instead of interpolation.
BGR_API void rotateFast(uchar* puchDIB, int nWidth, int nHeight, float fAngle, float fCenterX, float fCenterY, int nBackR, int nBackG, int nBackB)
{
    warpInPlace(dib(puchDIB, nWidth, nHeight), turn(fAngle, fCenterX, fCenterY), cv::INTER_NEAREST, cv::Scalar(nBackB, nBackG, nBackR));
}

// Per channel: white-balance gain, then gamma.
BGR_API void adjustBGR(uchar* puchDIB, int nWidth, int nHeight, float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB)
{
    gammaWB(dib(puchDIB, nWidth, nHeight), fGammaR, fGammaG, fGammaB, fWBR, fWBG, fWBB);
}

// nType names the Bayer pattern as PictureFormatTransform's BayerToColor24 does (BGGR 0, RGGB 1,
// GRBG 2, GBRG 3: R at the top-left for BGGR); then white balance and gamma as adjustBGR.
BGR_API void Bayer2DIB(int nType, uchar* puchRAW, int nBytesPerLine, uchar* puchDIB, int nBytesPerLineDIB, int nWidth, int nHeight,
                       float fGammaR, float fGammaG, float fGammaB, float fWBR, float fWBG, float fWBB)
{
    static const int codes[4] = { cv::COLOR_BayerBG2BGR, cv::COLOR_BayerRG2BGR, cv::COLOR_BayerGR2BGR, cv::COLOR_BayerGB2BGR };
    cv::Mat out = dib(puchDIB, nWidth, nHeight, nBytesPerLineDIB);
    cv::cvtColor(gray(puchRAW, nWidth, nHeight, nBytesPerLine), out, codes[nType >= 0 && nType < 4 ? nType : 0]);
    gammaWB(out, fGammaR, fGammaG, fGammaB, fWBR, fWBG, fWBB);
}

// Each pixel's distance to (nR, nG, nB): with nColorSpaceType 1 the CIE76 delta E in L*a*b*,
// otherwise the Euclidean B,G,R distance divided by sqrt(3); capped at 255.
BGR_API void ColorDistance(int nColorSpaceType, int nR, int nG, int nB, uchar* puchDIB, uchar* puchDis, int nWidth, int nHeight, int nStrideGray)
{
    cv::Mat img, ref(1, 1, CV_32FC3, cv::Scalar(nB, nG, nR)), diff, dist;
    dib(puchDIB, nWidth, nHeight).convertTo(img, CV_32FC3);
    double scale = 1 / std::sqrt(3.0);
    if (nColorSpaceType == 1)
    {
        img /= 255;
        ref /= 255;
        scale = 1;
        cv::cvtColor(img, img, cv::COLOR_BGR2Lab);
        cv::cvtColor(ref, ref, cv::COLOR_BGR2Lab);
    }
    cv::Vec3f r = ref.at<cv::Vec3f>(0, 0);
    cv::subtract(img, cv::Scalar(r[0], r[1], r[2]), diff);
    diff = diff.mul(diff);
    cv::reduce(diff.reshape(1, nWidth * nHeight), dist, 1, cv::REDUCE_SUM);
    cv::sqrt(dist, dist);
    dist.reshape(1, nHeight).convertTo(gray(puchDis, nWidth, nHeight, nStrideGray), CV_8U, scale);
}

// nColorSpaceType: 0 HSV, 1 L*a*b*, 2 YCrCb, 3 HLS, 4 XYZ, otherwise YUV; OpenCV's 8-bit scales
// (hue 0..180). A null channel pointer is not written.
BGR_API void BGR2OtherColorSpace(int nColorSpaceType, uchar* puchDIB, uchar* puchChannel1, uchar* puchChannel2, uchar* puchChannel3, int nWidth, int nHeight, int nStrideGray)
{
    static const int codes[6] = { cv::COLOR_BGR2HSV, cv::COLOR_BGR2Lab, cv::COLOR_BGR2YCrCb, cv::COLOR_BGR2HLS, cv::COLOR_BGR2XYZ, cv::COLOR_BGR2YUV };
    cv::Mat other;
    cv::cvtColor(dib(puchDIB, nWidth, nHeight), other, codes[nColorSpaceType >= 0 && nColorSpaceType < 5 ? nColorSpaceType : 5]);
    uchar* out[3] = { puchChannel1, puchChannel2, puchChannel3 };
    for (int c = 0; c < 3; c++)
        if (out[c])
            cv::extractChannel(other, gray(out[c], nWidth, nHeight, nStrideGray), c);
}

// The quadrilateral pnRect (leftmost corner first, then clockwise) stretched over the whole DIB.
BGR_API void distort(uchar* puchGray, int nWidth, int nHeight, int* pnRect)
{
    cv::Point2f from[4], to[4] = { { 0, 0 }, { nWidth - 1.0f, 0 }, { nWidth - 1.0f, nHeight - 1.0f }, { 0, nHeight - 1.0f } };
    for (int i = 0; i < 4; i++)
        from[i] = cv::Point2f(pnRect[2 * i], pnRect[2 * i + 1]);
    cv::Mat image = dib(puchGray, nWidth, nHeight);
    cv::warpPerspective(image.clone(), image, cv::getPerspectiveTransform(from, to), image.size(), cv::INTER_LINEAR, cv::BORDER_REPLICATE);
}

// Dst = Dst * (1 - fSrcWeight) + Src * fSrcWeight.
BGR_API void merge(uchar* puchDIBDst, uchar* puchDIBSrc, int nWidth, int nHeight, float fSrcWeight)
{
    cv::Mat dst = dib(puchDIBDst, nWidth, nHeight);
    cv::addWeighted(dst, 1 - fSrcWeight, dib(puchDIBSrc, nWidth, nHeight), fSrcWeight, 0, dst);
}

// The largest bright area (luminance above Otsu's threshold) made rectangular: the pixels of its
// minimum-area rectangle that are not bright take the area's mean colour.
BGR_API void RectangularityBrightArea(uchar* puchGray, int nWidth, int nStride, int nHeight)
{
    cv::Mat image = dib(puchGray, nWidth, nHeight, nStride), lum, bright, labels, stats, centroids;
    cv::cvtColor(image, lum, cv::COLOR_BGR2GRAY);
    cv::threshold(lum, bright, 0, 255, cv::THRESH_BINARY | cv::THRESH_OTSU);
    int n = cv::connectedComponentsWithStats(bright, labels, stats, centroids, 8);
    int best = 0;
    for (int i = 1; i < n; i++)
        if (best == 0 || stats.at<int>(i, cv::CC_STAT_AREA) > stats.at<int>(best, cv::CC_STAT_AREA))
            best = i;
    if (best == 0)
        return;
    cv::Mat area = labels == best, points, box = cv::Mat::zeros(image.size(), CV_8U);
    cv::findNonZero(area, points);
    cv::Point2f corners[4];
    cv::minAreaRect(points).points(corners);
    std::vector<cv::Point> poly(corners, corners + 4);
    cv::fillConvexPoly(box, poly, cv::Scalar(255));
    image.setTo(cv::mean(image, area), box & ~area);
}
