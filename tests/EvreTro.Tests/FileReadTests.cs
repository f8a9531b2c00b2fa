/*
 * Checks the EvreTro file reads against TDMS files built by the Tdms helper. It covers the samples
 * and timing of one or several waveforms, selection by waveform index, the property reads with
 * their defaults when a property is absent, and how file and argument problems are reported. Two
 * files are written once into static fields and shared by the tests. After a failing call,
 * GetError is read to check that it reports the same code and description as the thrown exception.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.ModularInstruments.EvreTro.Tests
{
    public class FileReadTests
    {
        /// <summary>Two waveforms of 8 samples in three segments: two chunks with all metadata, one chunk after
        /// metadata that names wfm1 with "same raw data index", one chunk with no metadata at all.</summary>
        internal static readonly string MultiSegmentFile = WriteMultiSegmentFile();

        /// <summary>One SGL waveform with a sample rate and no other property, in a file with no version.</summary>
        internal static readonly string SingleFile = Tdms.Write(Tdms.Segment(Tdms.All,
            Tdms.Metadata(Tdms.ObjectWithData(Tdms.Channel("single"), new[] { 0.5f, -0.25f, 1.5f, 2f }, "NI_RF_IQRate", 2e6)),
            Tdms.Values(new[] { 0.5f, -0.25f, 1.5f, 2f })));

        /// <summary>
        /// Wfm0 and Wfm1 give the value at each interleaved position: position v of wfm0 holds v +
        /// 1 and of wfm1 holds -(v + 1) / 4, so sample 0 of wfm0 is (1, 2) and of wfm1 is (-0.25,
        /// -0.5).
        /// </summary>
        internal static double Wfm0(int value)
        {
            return value + 1;
        }

        internal static double Wfm1(int value)
        {
            return -(value + 1) / 4.0;
        }

        private static string WriteMultiSegmentFile()
        {
            // Chunk c holds positions 4c to 4c + 3 of wfm0 and then the same positions of wfm1,
            // matching the four values per chunk the metadata declares for each channel; four
            // chunks make 16 values, or 8 complex samples, per waveform.
            byte[] Chunk(int chunk) => Tdms.Concat(
                Tdms.Values(Enumerable.Range(chunk * 4, 4).Select(Wfm0).ToArray()),
                Tdms.Values(Enumerable.Range(chunk * 4, 4).Select(Wfm1).ToArray()));
            // Only this array's length and element type reach the metadata: 4 values per chunk,
            // typed DBL.
            var fourValues = new double[4];
            byte[] metadata = Tdms.Metadata(
                Tdms.Object(Tdms.Group, "NI_RF_WaveformFileVersion", "3.0.0"),
                Tdms.ObjectWithData(Tdms.Channel("wfm0"), fourValues,
                    "t0", 0.5, "dt", 0.001, "NI_RF_IQRate", 1000.0, "NI_RF_PAPR", 3.5, "NI_RF_SignalBandwidth", 800.0,
                    "NI_RF_RuntimeScaling", -1.5f, "NI_RF_PeakPowerAdjustment", 2.25, "wf_start_time", DateTime.UnixEpoch,
                    "NI_RF_Burst_Start_Locations", "0\t10", "NI_RF_Burst_Stop_Locations", "5\t15",
                    "NI_RF_RFBlankingMarkerSource", "PFI0", "NI_RF_RFBlankingEnabled", true),
                Tdms.ObjectWithData(Tdms.Channel("wfm1"), fourValues, "NI_RF_IQRate", 500.0));
            // The first segment holds chunks 0 and 1 after one metadata block, so the chunk layout
            // repeats to cover its raw data. The second segment changes only wfm1's entry, to the
            // previous index. The third has raw data alone, so the layout still in force applies.
            return Tdms.Write(
                Tdms.Segment(Tdms.All, metadata, Tdms.Concat(Chunk(0), Chunk(1))),
                Tdms.Segment(Tdms.MetadataFlag | Tdms.RawDataFlag, Tdms.Metadata(Tdms.ObjectSameIndex(Tdms.Channel("wfm1"))), Chunk(2)),
                Tdms.Segment(Tdms.RawDataFlag, new byte[0], Chunk(3)));
        }

        internal static void AssertSamples(Func<int, double> expected, ComplexWaveform<ComplexDouble> waveform)
        {
            ComplexDouble[] samples = waveform.GetRawData();
            Assert.Equal(8, samples.Length);
            Assert.Equal(Enumerable.Range(0, 16).Select(expected), samples.SelectMany(sample => new[] { sample.Real, sample.Imaginary }));
        }

        [Fact]
        public void ReadWaveformFromFileComplexGivesSamplesAndTiming()
        {
            ComplexWaveform<ComplexDouble> waveform = null;
            // The null reference is filled with a new waveform holding the file's first waveform,
            // wfm0, timed by its t0 and dt.
            EvreTro.ReadWaveformFromFileComplex(MultiSegmentFile, ref waveform);
            AssertSamples(Wfm0, waveform);
            Assert.Equal(0.5, waveform.PrecisionTiming.TimeOffset.TotalSeconds);
            Assert.Equal(0.001, waveform.PrecisionTiming.SampleInterval.TotalSeconds);

            ComplexWaveform<ComplexSingle> single = null;
            // SingleFile has no t0 or dt, so the expected timing is offset 0 and interval 1 / 2e6
            // = 5e-7 seconds, taken from NI_RF_IQRate.
            EvreTro.ReadWaveformFromFileComplex(SingleFile, ref single);
            Assert.Equal(new[] { 0.5f, -0.25f, 1.5f, 2f }, single.GetRawData().SelectMany(sample => new[] { sample.Real, sample.Imaginary }));
            Assert.Equal(0.0, single.PrecisionTiming.TimeOffset.TotalSeconds);
            Assert.Equal(5e-7, single.PrecisionTiming.SampleInterval.TotalSeconds);
        }

        [Fact]
        public void EachWaveformLandsAtItsIndex()
        {
            ComplexWaveform<ComplexDouble>[] waveforms = null;
            // wfm1 has no dt, so its interval is expected to be 1 / 500 from its own NI_RF_IQRate,
            // not wfm0's values.
            EvreTro.ReadWaveformsFromFileComplex(MultiSegmentFile, 2, ref waveforms);
            AssertSamples(Wfm0, waveforms[0]);
            AssertSamples(Wfm1, waveforms[1]);
            Assert.Equal(1.0 / 500, waveforms[1].PrecisionTiming.SampleInterval.TotalSeconds);

            ComplexWaveform<ComplexSingle> single = null;
            // Reading index 1 into a ComplexSingle waveform narrows each double to float.
            EvreTro.ReadWaveformFromFileByIndexComplex(MultiSegmentFile, 1, ref single);
            Assert.Equal(Enumerable.Range(0, 16).Select(value => (float)Wfm1(value)), single.GetRawData().SelectMany(sample => new[] { sample.Real, sample.Imaginary }));
        }

#pragma warning disable CS0612 // the deprecated reads are still part of the API
        /// <summary>
        /// Each per-waveform read asks for waveform 0; the returned array follows the order of the
        /// expected arrays in the tests below.
        /// </summary>
        private static object[] Properties(string file)
        {
            EvreTro.ReadSampleRateFromFile(file, 0, out double sampleRate);
            EvreTro.ReadPaprFromFile(file, 0, out double papr);
            EvreTro.ReadPeakPowerAdjustmentFromFile(file, 0, out double peakPowerAdjustment);
            EvreTro.ReadSignalBandwidthFromFile(file, 0, out double bandwidth);
            EvreTro.ReadRuntimeScalingFromFile(file, 0, out double runtimeScaling);
            EvreTro.ReadWaveformSizeFromFile(file, 0, out int size);
            EvreTro.ReadWaveformFileVersionFromFile(file, out string version);
            EvreTro.ReadRFBlankingMarkerSourceFromFile(file, 0, out string markerSource);
            EvreTro.ReadRFBlankingEnabledFromFile(file, 0, out bool blankingEnabled);
            int[] starts = null, stops = null, markers = null;
            EvreTro.ReadBurstStartLocationsFromFile(file, 0, ref starts);
            EvreTro.ReadBurstStopLocationsFromFile(file, 0, ref stops);
            EvreTro.ReadRFBlankingMarkerLocationsFromFile(file, 0, ref markers);
            return new object[] { sampleRate, papr, peakPowerAdjustment, bandwidth, runtimeScaling, size, version, markerSource, blankingEnabled, starts, stops, markers };
        }
#pragma warning restore CS0612

        [Fact]
        public void PropertyReadsGiveTheFilesValues()
        {
            // Size 8 counts complex samples over all four chunks; the marker locations are
            // expected as the starts and stops merged in ascending order.
            Assert.Equal(new object[] { 1000.0, 3.5, 2.25, 800.0, -1.5, 8, "3.0.0", "PFI0", true, new[] { 0, 10 }, new[] { 5, 15 }, new[] { 0, 5, 10, 15 } },
                Properties(MultiSegmentFile));
        }

        [Fact]
        public void AbsentPropertiesGiveTheirDefaults()
        {
            // With only the rate written, the doubles are expected as NaN, the strings as empty,
            // the flag as false and the location arrays as null; size 2 is four SGL values read as
            // two complex samples.
            Assert.Equal(new object[] { 2e6, double.NaN, double.NaN, double.NaN, double.NaN, 2, "", "", false, null, null, null },
                Properties(SingleFile));
        }

        [Fact]
        public void FileProblemsThrowTheTdmsExceptionWithTheirCode()
        {
            string notTdms = Path.GetTempFileName();
            File.WriteAllText(notTdms, "I, Q\n1, 0\n");
            byte[] bigEndian = File.ReadAllBytes(SingleFile);
            // Byte 4 is the low byte of the first segment's table of contents, and 0x40 is the
            // TDMS flag for big-endian data.
            bigEndian[4] |= 0x40;
            byte[] whole = File.ReadAllBytes(MultiSegmentFile);
            // The four cases are a missing path, a text file, the big-endian copy, and the
            // multi-segment file cut short by its last byte; each is expected to give code -303804
            // with a description naming the file.
            string[] files = { notTdms + ".missing", notTdms, Tdms.Write(bigEndian), Tdms.Write(whole.Take(whole.Length - 1).ToArray()) };

            foreach (string file in files)
            {
                var exception = Assert.Throws<Exception>(() => EvreTro.ReadSampleRateFromFile(file, 0, out _));
                Assert.Contains("-303804", exception.Message);
                EvreTro.GetError(out int code, out string description);
                Assert.Equal(-303804, code);
                Assert.Contains(description, exception.Message);
                Assert.Contains(Path.GetFileName(file), description);
            }
        }

        [Fact]
        public void ArgumentProblemsThrowArgumentException()
        {
            // Waveform index 2 is past the file's two waveforms and is reported as -303806 with an
            // ArgumentException, not as a file error.
            var exception = Assert.Throws<ArgumentException>(() => EvreTro.ReadWaveformSizeFromFile(MultiSegmentFile, 2, out _));
            EvreTro.GetError(out int code, out string description);
            Assert.Equal(-303806, code);
            Assert.Contains(description, exception.Message);
            Assert.Contains("-303806", exception.Message);

            // Channel a declares 2 values per chunk and b declares 4, so the 48 raw bytes are one
            // chunk of (2 + 4) doubles. That gives a one complex sample and b two, and reading
            // both together is expected to fail.
            string unequal = Tdms.Write(Tdms.Segment(Tdms.All,
                Tdms.Metadata(Tdms.ObjectWithData(Tdms.Channel("a"), new double[2]), Tdms.ObjectWithData(Tdms.Channel("b"), new double[4])),
                new byte[48]));
            ComplexWaveform<ComplexDouble>[] waveforms = null;
            Assert.Throws<ArgumentException>(() => EvreTro.ReadWaveformsFromFileComplex(unequal, 2, ref waveforms));
            Assert.Throws<ArgumentException>(() => EvreTro.ReadWaveformsFromFileComplex(SingleFile, 2, ref waveforms));
        }
    }
}
