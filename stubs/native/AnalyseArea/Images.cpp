// Stand-in for AnalyseArea.dll: crops, template and mark search, brightness corrections.
#include "AnalyseArea.h"
#include <opencv2/imgproc.hpp>
#include <algorithm>
#include <cmath>
#include <vector>

// The nAreaWidth x nAreaHeight rectangle centred at (fCenx, fCeny), turned by fAngle degrees,
// straightened into the area buffer; outside the image nBackVal.
AA_API void getArea(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    unsigned char* puchAreaGray8, int nAreaWidth, int nAreaStride, int nAreaHeight,
    float fCenx, float fCeny, float fAngle, unsigned char nBackVal)
{
    cv::Mat dst = aa::wrap(puchAreaGray8, nAreaWidth, nAreaStride, nAreaHeight);
    aa::rotatedCrop(aa::wrap(puchGray8, nWidth, nStride, nHeight), dst, fCenx, fCeny, fAngle, nBackVal);
}

// The sub buffer's size of the image from (nStartX, nStartY); outside the image 0.
AA_API void getSub(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    unsigned char* puchSubGray8, int nSubWidth, int nSubStride, int nSubHeight, int nStartX, int nStartY)
{
    cv::Mat src = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    cv::Mat dst = aa::wrap(puchSubGray8, nSubWidth, nSubStride, nSubHeight);
    dst.setTo(0);
    cv::Rect part = cv::Rect(nStartX, nStartY, nSubWidth, nSubHeight) & cv::Rect(0, 0, nWidth, nHeight);
    if (part.area() > 0)
        src(part).copyTo(dst(part - cv::Point(nStartX, nStartY)));
}

// Searches the template around its expected centre (nCenx, nCeny), at most nMargin pixels off;
// the offset of the best match (normalised correlation) from there, (0, 0) if none fits.
AA_API void findTemplate(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    unsigned char* puchGray8Tmpl, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
    int nCenx, int nCeny, int nMargin, int* pnOffsetx, int* pnOffsety)
{
    *pnOffsetx = *pnOffsety = 0;
    cv::Mat src = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    cv::Mat tmpl = aa::wrap(puchGray8Tmpl, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    int left = nCenx - nWidthTmpl / 2, top = nCeny - nHeightTmpl / 2;
    cv::Rect window = cv::Rect(left - nMargin, top - nMargin, nWidthTmpl + 2 * nMargin, nHeightTmpl + 2 * nMargin)
        & cv::Rect(0, 0, nWidth, nHeight);
    if (window.width < nWidthTmpl || window.height < nHeightTmpl)
        return;
    cv::Mat result;
    cv::matchTemplate(src(window), tmpl, result, cv::TM_CCOEFF_NORMED);
    cv::Point best;
    cv::minMaxLoc(result, nullptr, nullptr, nullptr, &best);
    *pnOffsetx = window.x + best.x - left;
    *pnOffsety = window.y + best.y - top;
}

namespace
{
    // Correlations of flat patches come out NaN or beyond 1 (with a mask): no match there.
    void valid(cv::Mat& result)
    {
        cv::patchNaNs(result, -1);
        result.setTo(-1, result > 1.001);
    }
}

// Marks like the template (normalised correlation >= fMinCoef, inside the mask if given) in the
// ROI (whole image if empty), at least nMinDis apart, best first; with bRot180 also the template
// turned 180 degrees. nAcc > 1 searches at 1/nAcc scale and refines at full scale. 5 floats each:
// centre, template width and height, angle 0 or 180.
AA_API int analyseAreaWithFindMark(unsigned char* puchGray8, int nWidth, int nStride, int nHeight,
    unsigned char* puchTmpl8, unsigned char* puchTmplMask, int nWidthTmpl, int nStrideTmpl, int nHeightTmpl,
    int nAcc, float fMinCoef, bool bRot180, int nMinDis, int nROIx, int nROIy, int nROIWidth, int nROIHeight,
    float* pfBuff, int nBuffLen)
{
    cv::Rect roi(0, 0, nWidth, nHeight);
    if (nROIWidth > 0 && nROIHeight > 0)
        roi &= cv::Rect(nROIx, nROIy, nROIWidth, nROIHeight);
    if (roi.width < nWidthTmpl || roi.height < nHeightTmpl)
        return 0;
    cv::Mat image = aa::wrap(puchGray8, nWidth, nStride, nHeight)(roi);
    cv::Mat tmpls[2], masks[2];
    tmpls[0] = aa::wrap(puchTmpl8, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    if (puchTmplMask)
        masks[0] = aa::wrap(puchTmplMask, nWidthTmpl, nStrideTmpl, nHeightTmpl);
    cv::rotate(tmpls[0], tmpls[1], cv::ROTATE_180);
    if (puchTmplMask)
        cv::rotate(masks[0], masks[1], cv::ROTATE_180);
    int scale = std::max(1, nAcc);

    struct Mark { float score; cv::Point pos; int turn; };
    std::vector<Mark> marks;
    for (int turn = 0; turn < (bRot180 ? 2 : 1); turn++)
    {
        cv::Mat img = image, tpl = tmpls[turn], msk = masks[turn], result;
        if (scale > 1 && tpl.cols / scale >= 4 && tpl.rows / scale >= 4)
        {
            cv::resize(image, img, cv::Size(), 1.0 / scale, 1.0 / scale, cv::INTER_AREA);
            cv::resize(tpl, tpl, cv::Size(), 1.0 / scale, 1.0 / scale, cv::INTER_AREA);
            if (!msk.empty())
                cv::resize(msk, msk, tpl.size(), 0, 0, cv::INTER_NEAREST);
        }
        bool coarse = img.cols != image.cols;
        cv::matchTemplate(img, tpl, result, cv::TM_CCOEFF_NORMED, msk);
        valid(result);
        float threshold = coarse ? fMinCoef - 0.2f : fMinCoef;
        for (int y = 0; y < result.rows; y++)
            for (int x = 0; x < result.cols; x++)
            {
                float v = result.at<float>(y, x);
                cv::Rect around(x - 1, y - 1, 3, 3);
                around &= cv::Rect(0, 0, result.cols, result.rows);
                double peak;
                cv::minMaxLoc(result(around), nullptr, &peak);
                if (v < threshold || v < peak)
                    continue;
                cv::Point pos(x, y);
                if (coarse)
                {
                    // Refine at full scale within one coarse step around the coarse hit.
                    cv::Rect window = cv::Rect(x * scale - scale, y * scale - scale,
                        nWidthTmpl + 2 * scale, nHeightTmpl + 2 * scale) & cv::Rect(0, 0, image.cols, image.rows);
                    if (window.width < nWidthTmpl || window.height < nHeightTmpl)
                        continue;
                    cv::Mat fine;
                    cv::matchTemplate(image(window), tmpls[turn], fine, cv::TM_CCOEFF_NORMED, masks[turn]);
                    valid(fine);
                    double best;
                    cv::Point at;
                    cv::minMaxLoc(fine, nullptr, &best, nullptr, &at);
                    if (best < fMinCoef)
                        continue;
                    v = static_cast<float>(best);
                    pos = window.tl() + at;
                }
                marks.push_back({v, pos, turn});
            }
    }
    std::sort(marks.begin(), marks.end(), [](const Mark& a, const Mark& b) { return a.score > b.score; });
    std::vector<Mark> kept;
    for (auto& m : marks)
    {
        bool near = false;
        for (auto& k : kept)
            near |= std::hypot(m.pos.x - k.pos.x, m.pos.y - k.pos.y) < std::max(1, nMinDis);
        if (!near && static_cast<int>(kept.size()) < nBuffLen / 5)
            kept.push_back(m);
    }
    for (size_t i = 0; i < kept.size(); i++)
    {
        float* out = pfBuff + i * 5;
        out[0] = roi.x + kept[i].pos.x + (nWidthTmpl - 1) / 2.0f;
        out[1] = roi.y + kept[i].pos.y + (nHeightTmpl - 1) / 2.0f;
        out[2] = static_cast<float>(nWidthTmpl);
        out[3] = static_cast<float>(nHeightTmpl);
        out[4] = kept[i].turn ? 180.f : 0.f;
    }
    return static_cast<int>(kept.size());
}

// Brightness to a standard white: the nMatArea darkest pixels are taken as material, the mean of
// the others (the back) is scaled to 240.
AA_API void adjustBrightness(unsigned char* puchGraySrc, unsigned char* puchGrayDst,
    int nWidth, int nStride, int nHeight, int nMatArea)
{
    cv::Mat src = aa::wrap(puchGraySrc, nWidth, nStride, nHeight);
    cv::Mat dst = aa::wrap(puchGrayDst, nWidth, nStride, nHeight);
    long hist[256] = {0};
    for (int y = 0; y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
            hist[src.at<unsigned char>(y, x)]++;
    long skip = std::max(0, nMatArea), count = 0;
    double sum = 0;
    for (int v = 0; v < 256; v++)
    {
        long take = hist[v] - std::min(hist[v], skip);
        skip -= hist[v] - take;
        count += take;
        sum += static_cast<double>(take) * v;
    }
    double back = count > 0 ? sum / count : 0;
    if (back < 1)
        src.copyTo(dst);
    else
        src.convertTo(dst, CV_8U, 240.0 / back);
}

// Back-light correction in place, the back-light image being a shot of the empty white back.
AA_API void correctImage(unsigned char* puchGray8, unsigned char* puchGrayBackLightCorrect,
    int nWidth, int nStride, int nHeight)
{
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    aa::flatField(gray, aa::wrap(puchGrayBackLightCorrect, nWidth, nStride, nHeight));
}

// Vignetting and shading correction in place: gain 1 + fDarkenRatio * r^2 (r the distance from
// the centre, 1 at the corners) times a gain running from 1 + fLeftAdjustRatio at the left edge to
// 1 + fRightAdjustRatio at the right edge.
AA_API void doDarkenCorrect(unsigned char* puchGray, int nWidth, int nStride, int nHeight,
    float fDarkenRatio, float fLeftAdjustRatio, float fRightAdjustRatio)
{
    cv::Mat gray = aa::wrap(puchGray, nWidth, nStride, nHeight);
    double cx = (nWidth - 1) / 2.0, cy = (nHeight - 1) / 2.0, r2max = std::max(cx * cx + cy * cy, 1.0);
    for (int y = 0; y < nHeight; y++)
    {
        unsigned char* p = gray.ptr<unsigned char>(y);
        for (int x = 0; x < nWidth; x++)
        {
            double r2 = ((x - cx) * (x - cx) + (y - cy) * (y - cy)) / r2max;
            double t = nWidth > 1 ? static_cast<double>(x) / (nWidth - 1) : 0;
            double gain = (1 + fDarkenRatio * r2) * (1 + fLeftAdjustRatio * (1 - t) + fRightAdjustRatio * t);
            p[x] = cv::saturate_cast<unsigned char>(p[x] * gain);
        }
    }
}

// Removes bright spots up to nSpotRadius (an opening with a disc); false when the image is too
// bright, more than a tenth of it saturated (255).
AA_API bool filterSpot(unsigned char* puchGray8, int nWidth, int nStride, int nHeight, int nSpotRadius)
{
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight);
    bool ok = cv::countNonZero(gray == 255) * 10 <= nWidth * nHeight;
    if (nSpotRadius > 0)
    {
        cv::Mat disc = cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * nSpotRadius + 1, 2 * nSpotRadius + 1));
        cv::Mat opened;
        cv::morphologyEx(gray, opened, cv::MORPH_OPEN, disc);
        opened.copyTo(gray);
    }
    return ok;
}

// Frosted-glass back: its grain is smoothed away with a median of size 2 * nDegree + 1.
AA_API void processFrostedBack(unsigned char* puchGray8, int nWidth, int nStride, int nHeight, int nDegree)
{
    if (nDegree < 1)
        return;
    cv::Mat gray = aa::wrap(puchGray8, nWidth, nStride, nHeight), smooth;
    cv::medianBlur(gray, smooth, 2 * nDegree + 1);
    smooth.copyTo(gray);
}
