/*
 * Wraps single int, float, double, bool and string values, and int, float, double and bool arrays,
 * in structs that each keep the raw value in a public field v. A plain value converts to its
 * wrapper implicitly, so library methods whose parameters use these types accept ordinary
 * literals. Getting the raw value back needs an explicit cast or a direct read of v.
 */
using System.Drawing.Imaging;

namespace SysaLix.AlgorithmLib.DataType
{
    /// <summary>
    /// A default INT holds the default of its field, and the other structs do the same: 0 here,
    /// false for BOOL, and null for STRING and the array wrappers.
    /// </summary>
    public struct INT
    {
        public int v;
        public INT(int v) { this.v = v; }
        public static implicit operator INT(int v) { return new INT(v); }
        public static explicit operator int(INT v) { return v.v; }
    }
    public struct FLOAT
    {
        public float v;
        public FLOAT(float v) { this.v = v; }
        public static implicit operator FLOAT(float v) { return new FLOAT(v); }
        public static explicit operator float(FLOAT v) { return v.v; }
    }
    public struct DOUBLE
    {
        public double v;
        public DOUBLE(double v) { this.v = v; }
        public static implicit operator DOUBLE(double v) { return new DOUBLE(v); }
        public static explicit operator double(DOUBLE v) { return v.v; }
    }
    public struct BOOL
    {
        public bool v;
        public BOOL(bool v) { this.v = v; }
        public static implicit operator BOOL(bool v) { return new BOOL(v); }
        public static explicit operator bool(BOOL v) { return v.v; }
    }
    public struct STRING
    {
        public string v;
        public STRING(string v) { this.v = v; }
        /// <summary>The value editors may edit it, as the other types' editors do.</summary>
        public bool isIterator { get { return true; } }
        public static implicit operator STRING(string v) { return new STRING(v); }
        public static explicit operator string(STRING v) { return v.v; }
    }


    public struct INTs
    {
        /// <summary>
        /// The array wrappers store the array reference itself, so writes through v are seen by
        /// every holder of that array, and casting back returns the same array.
        /// </summary>
        public int[] v;
        public INTs(int[] v) { this.v = v; }
        public static implicit operator INTs(int[] v) { return new INTs(v); }
        public static explicit operator int[](INTs v) { return v.v; }
    }
    public struct FLOATs
    {
        public float[] v;
        public FLOATs(float[] v) { this.v = v; }
        public static implicit operator FLOATs(float[] v) { return new FLOATs(v); }
        public static explicit operator float[](FLOATs v) { return v.v; }
    }
    public struct DOUBLEs
    {
        public double[] v;
        public DOUBLEs(double[] v) { this.v = v; }
        public static implicit operator DOUBLEs(double[] v) { return new DOUBLEs(v); }
        public static explicit operator double[](DOUBLEs v) { return v.v; }
    }
    public struct BOOLs
    {
        public bool[] v;
        public BOOLs(bool[] v) { this.v = v; }
        public static implicit operator BOOLs(bool[] v) { return new BOOLs(v); }
        public static explicit operator bool[](BOOLs v) { return v.v; }
    }
}
