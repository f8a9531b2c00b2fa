// Stand-in for the vendor's NationalInstruments.Common assembly: the complex sample types, laid out as the
// native library reads and writes them ({re, im}).
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ComplexDouble
    {
        public double Real;
        public double Imaginary;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ComplexSingle
    {
        public float Real;
        public float Imaginary;
    }
}
