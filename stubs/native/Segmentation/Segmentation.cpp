// Stand-in for Segmentation.dll, the native library behind 001's Library/Segmentation: superpixels
// of an 8-bit gray image with OpenCV's SLIC (ximgproc). Masks are nonzero inside (null = whole image).
#include <opencv2/imgproc.hpp>
#include <opencv2/ximgproc/slic.hpp>
#include <cmath>

#define SEG_API extern "C" __attribute__((visibility("default")))

// Labels 1.. of about nSuperPixelNum superpixels into the 32-bit flag image (0 outside the mask),
// 255 on their borders in puchBorderGray (when given), 0 elsewhere. fGrayPrivilege weighs gray
// differences against distance (higher: superpixels follow gray edges more, are less compact);
// nItrNum SLIC iterations; nPostProcess > 0 merges pieces smaller than nPostProcess percent of a
// superpixel into their neighbours, so every label is one connected piece.
SEG_API void SuperPixel(unsigned char* puchGray, unsigned char* puchBorderGray, int* pnFlag, int nWidth, int nHeight, int nStrideGray,
    int nStrideFlag, int nSuperPixelNum, float fGrayPrivilege, int nItrNum, int nPostProcess, unsigned char* puchMask)
{
    cv::Mat gray(nHeight, nWidth, CV_8UC1, puchGray, nStrideGray), labels;
    cv::Mat flag(nHeight, nWidth, CV_32SC1, pnFlag, nStrideFlag);
    int size = std::max(2, static_cast<int>(std::lround(std::sqrt(double(nWidth) * nHeight / std::max(1, nSuperPixelNum)))));
    auto slic = cv::ximgproc::createSuperpixelSLIC(gray, cv::ximgproc::SLIC, size, 10.f / std::max(fGrayPrivilege, 0.01f));
    slic->iterate(nItrNum > 0 ? nItrNum : 10);
    if (nPostProcess > 0)
        slic->enforceLabelConnectivity(nPostProcess);
    slic->getLabels(labels);
    labels += 1;
    if (puchMask)
        labels.setTo(0, cv::Mat(nHeight, nWidth, CV_8UC1, puchMask, nStrideGray) == 0);
    labels.copyTo(flag);
    // A border pixel's right or lower neighbour has another label.
    for (int y = 0; puchBorderGray && y < nHeight; y++)
        for (int x = 0; x < nWidth; x++)
        {
            int l = labels.at<int>(y, x);
            bool edge = (x + 1 < nWidth && labels.at<int>(y, x + 1) != l) || (y + 1 < nHeight && labels.at<int>(y + 1, x) != l);
            puchBorderGray[static_cast<long>(y) * nStrideGray + x] = edge && l ? 255 : 0;
        }
}

// Watershed into 16-bit labels. The wrapper cannot reach it under Mono: libgdiplus has no
// Format16bppGrayScale bitmaps, so creating its Flag16 picture fails first and doWatershed
// returns -1 ("not able to process"); the buffers are left as they are.
SEG_API void doWatershed(unsigned char*, unsigned char*, unsigned short*, int, int, int, int, int, int, int, int, unsigned char*)
{
}
