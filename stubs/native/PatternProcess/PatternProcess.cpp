// Stand-in for PatternProcess.dll, the native library behind 001's Library/PatternProcess: the
// direction of a striped texture and flaws in a highly repeating pattern, on 8-bit gray images.
#include <opencv2/imgproc.hpp>
#include <cmath>
#include <vector>

#define PP_API extern "C" __attribute__((visibility("default")))

// Direction of the texture's lines in degrees, 0 .. 180 from +x towards +y (as the image is shown),
// from the gray gradients' structure tensor after smoothing over a quarter of the repeat width.
PP_API float getTextureDirection(unsigned char* puchGray, int nWidth, int nStride, int nHeight, int nRepeatWidth)
{
    cv::Mat gray(nHeight, nWidth, CV_8UC1, puchGray, nStride), f, gx, gy;
    gray.convertTo(f, CV_32F);
    if (nRepeatWidth >= 4)
        cv::GaussianBlur(f, f, cv::Size(), nRepeatWidth / 4.0);
    cv::Sobel(f, gx, CV_32F, 1, 0);
    cv::Sobel(f, gy, CV_32F, 0, 1);
    double xx = gx.dot(gx), yy = gy.dot(gy), xy = gx.dot(gy);
    // The gradients run across the lines.
    double angle = 0.5 * std::atan2(2 * xy, xx - yy) * 180 / CV_PI + 90;
    return static_cast<float>(std::fmod(angle + 180, 180.0));
}

// In place on a 2^nSizeDeg square (rows not padded): the pattern's repeat, the spectrum's
// components stronger than fThresh times the strongest one (besides the mean), is taken out with
// the mean; what remains, the flaws, is left as its absolute gray deviation (0 where regular).
PP_API void checkHighRepeatPatterFlaw(unsigned char* puchGray, int nSizeDeg, float fThresh)
{
    int n = 1 << nSizeDeg;
    cv::Mat gray(n, n, CV_8UC1, puchGray), f, spectrum, mag;
    gray.convertTo(f, CV_32F);
    cv::dft(f, spectrum, cv::DFT_COMPLEX_OUTPUT);
    std::vector<cv::Mat> parts;
    cv::split(spectrum, parts);
    cv::magnitude(parts[0], parts[1], mag);
    mag.at<float>(0, 0) = 0;
    double strongest;
    cv::minMaxLoc(mag, nullptr, &strongest);
    cv::Mat repeat = mag > fThresh * strongest;
    repeat.at<uchar>(0, 0) = 255;
    spectrum.setTo(0, repeat);
    cv::idft(spectrum, f, cv::DFT_SCALE | cv::DFT_REAL_OUTPUT);
    cv::Mat(cv::abs(f)).convertTo(gray, CV_8U);
}
