using System;
using System.Runtime.InteropServices;

namespace SysaLix.Plugin.Cameras.HikVisionCamera
{
    /// <summary>
    /// The one entry of BGRProcess.dll this camera calls, declared as 001's
    /// SysaLix.AlgorithmLib.Library.BGRProcess.DllInterface declares it; 001 is not in the build
    /// yet. Once it is, HikVisionCamera.cs's first line can alias 001's class and this file goes.
    /// </summary>
    internal static class BGRProcess
    {
        internal static class DllInterface
        {
            [DllImport("BGRProcess.dll", EntryPoint = "DIB2GrayExt", CallingConvention = CallingConvention.Cdecl)]
            public static extern void DIB2GrayExtDll(IntPtr puchDIB, IntPtr puchGray, int nWidth, int nStrideDIB, int nStrideGray, int nHeight, int nGrayType);
        }
    }
}
