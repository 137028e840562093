/*
 * Wraps a native barcode reader. scan first checks that the picture is present and is an 8-bit
 * indexed bitmap, then locks it. It passes the raw pixel pointer, width, stride and height to the
 * unmanaged scan entry point, which writes any decoded text into a 10 KB unmanaged buffer.
 * Failures come back as ReturnMessage codes: -2 for a missing picture, -3 for the wrong pixel
 * format and -1 for an exception, with a parameterless ReturnMessage otherwise.
 */
using SysaLix.AlgorithmLib.DataType;
using System;
using System.Runtime.InteropServices;

namespace SysaLix.AlgorithmLib.Library
{
    public class BarCode
    {
        public class DllInterface
        {
            /// <summary>
            /// The return value and both bool flags are marshalled as one-byte values
            /// (UnmanagedType.I1), not the default four-byte Win32 BOOL, so they must match a
            /// one-byte bool on the native side.
            /// </summary>
            [DllImport("BarCodeLib.dll", EntryPoint = "scan", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.I1)]
            public static extern bool scanDll([In] IntPtr puchGray, [In] int nWidth, [In] int nStride, [In] int nHeight, [In, MarshalAs(UnmanagedType.I1)] bool bMultiCode, [In, MarshalAs(UnmanagedType.I1)] bool bTryHard, [In] IntPtr szFormat, [In, Out] IntPtr szBuff, [In] int nBuffLen);
        }

        public ReturnMessage scan(Picture gray8, BOOL MultiCode, BOOL TryHard, STRING Format, out STRING Result, BOOL AutoUnlockGray8)
        {
            // Result is assigned before any check, so every early return and every failed decode
            // leaves the caller an empty STRING.
            Result = new STRING();

            if (gray8 == null || gray8.IsNull())
            {
                return new ReturnMessage("No 8 bit bmp inputed.", -2);
            }

            if (gray8.getPixelFormat() != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                return new ReturnMessage("Input bmp is not 8 bit.", -3);
            }

            // 10 * 1024 = 10240 bytes, and the same length is passed as nBuffLen so the native
            // side knows the buffer's capacity.
            IntPtr pBuff = Marshal.AllocHGlobal(10 * 1024);

            try
            {
                gray8.lockBits();

                // A null or empty Format sends IntPtr.Zero. Otherwise Format is copied into a
                // null-terminated ANSI string in unmanaged memory, which is freed after the call.
                if (Format.v != null && Format.v.Length > 0)
                {
                    IntPtr pStr2 = Marshal.StringToHGlobalAnsi(Format.v);
                    if (DllInterface.scanDll(gray8.data, gray8.width, gray8.stride, gray8.height, MultiCode.v, TryHard.v, pStr2, pBuff, 10 * 1024))
                    {
                        // The buffer is read only when the native call returns true; on false,
                        // Result keeps its empty value.
                        Result.v = Marshal.PtrToStringAnsi(pBuff);
                    }

                    Marshal.FreeHGlobal(pStr2);
                }
                else
                {
                    if (DllInterface.scanDll(gray8.data, gray8.width, gray8.stride, gray8.height, MultiCode.v, TryHard.v, IntPtr.Zero, pBuff, 10 * 1024))
                    {
                        Result.v = Marshal.PtrToStringAnsi(pBuff);
                    }
                }

                // When AutoUnlockGray8 is false, the bitmap stays locked and the caller must
                // unlock it.
                if (AutoUnlockGray8.v)
                {
                    gray8.unlockBits();
                }

                Marshal.FreeHGlobal(pBuff);
            }
            catch (Exception exp)
            {
                Marshal.FreeHGlobal(pBuff);
                return new ReturnMessage(exp.Message, -1);
            }

            return new ReturnMessage();
        }
    }
}
