// Stand-in for BarCodeLib.dll, 001's barcode reader (Library/BarCode.cs `scan`): the decoding is
// Debian's zxing-cpp (libzxing-dev). szFormat names the symbologies to look for as zxing-cpp spells
// them ("EAN-13", "QRCode, Code128", ...; null: all); an unknown name finds nothing. bTryHard also
// tries rotated images. The texts found (one, or all with bMultiCode) go to szBuff one per line,
// cut to nBuffLen; returns whether any was found.
#define ZX_USE_UTF8
#include <ZXing/ReadBarcode.h>
#include <cstring>
#include <stdexcept>
#include <string>

extern "C" __attribute__((visibility("default")))
bool scan(unsigned char* puchGray, int nWidth, int nStride, int nHeight, bool bMultiCode, bool bTryHard, char* szFormat, char* szBuff, int nBuffLen)
{
    ZXing::DecodeHints hints;
    try
    {
        if (szFormat != nullptr)
            hints.setFormats(ZXing::BarcodeFormatsFromString(szFormat));
    }
    catch (const std::invalid_argument&)
    {
        return false;
    }
    hints.setTryHarder(bTryHard).setTryRotate(bTryHard).setMaxNumberOfSymbols(bMultiCode ? 255 : 1);
    std::string text;
    for (const ZXing::Result& r : ZXing::ReadBarcodes(ZXing::ImageView(puchGray, nWidth, nHeight, ZXing::ImageFormat::Lum, nStride), hints))
        if (r.isValid())
            text += (text.empty() ? "" : "\n") + r.text();
    if (text.empty() || nBuffLen < 1)
        return false;
    std::strncpy(szBuff, text.c_str(), nBuffLen - 1);
    szBuff[nBuffLen - 1] = 0;
    return true;
}
