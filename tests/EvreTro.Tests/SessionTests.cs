/*
 * Checks the store EvreTro keeps per session handle and waveform name. A download from a file
 * records the file's attributes, and a download to several sessions gives each session one
 * waveform of the file. A user waveform download derives its attributes from the samples, stored
 * values come back unchanged, cleared waveforms are gone, and scripts may generate only downloaded
 * waveforms. The store outlives each test, so every test uses handles no other test touches; a
 * handle a test never wrote checks the empty case.
 */
using System;
using Xunit;

#pragma warning disable CS0612 // the deprecated DataStore calls are still part of the API
namespace NationalInstruments.ModularInstruments.EvreTro.Tests
{
    /// <summary>Each test uses session handles of its own: the device stand-in keeps its tables for the whole process.</summary>
    public class SessionTests
    {
        private static readonly string MultiSegmentFile = FileReadTests.MultiSegmentFile;

        /// <summary>
        /// The three lists are joined with -1 between them so one assertion compares all three; -1
        /// is never a sample index, so the separators cannot be mistaken for locations.
        /// </summary>
        private static int[] Locations(nint session, string name)
        {
            int[] starts = null, stops = null, markers = null;
            EvreTro.RetrieveWaveformBurstStartLocations(session, name, ref starts);
            EvreTro.RetrieveWaveformBurstStopLocations(session, name, ref stops);
            EvreTro.RetrieveWaveformRFBlankingMarkerLocations(session, name, ref markers);
            return [.. starts, -1, .. stops, -1, .. markers];
        }

        [Fact]
        public void ReadAndDownloadWaveformFromFileStoresTheFilesAttributes()
        {
            // wfmA takes its attributes from the file's first waveform, wfm0, as the expected
            // values below show.
            EvreTro.ReadAndDownloadWaveformFromFile(1, MultiSegmentFile, "wfmA");

            EvreTro.RetrieveDownloadedWaveformNames(1, out string[] names);
            EvreTro.RetrieveWaveformSampleRate(1, "wfmA", out double sampleRate);
            EvreTro.RetrieveWaveformPapr(1, "wfmA", out double papr);
            EvreTro.RetrieveWaveformSize(1, "wfmA", out int size);
            // The file-version retrieval also returns a status, expected to be 0 here.
            Assert.Equal(0, EvreTro.RetrieveWaveformFileVersion(1, "wfmA", out string version));
            EvreTro.RetrieveWaveformRFBlankingMarkerSource(1, "wfmA", out string markerSource);
            EvreTro.RetrieveWaveformRFBlankingEnabled(1, "wfmA", out bool blankingEnabled);
            Assert.Equal(new[] { "wfmA" }, names);
            Assert.Equal(new object[] { 1000.0, 3.5, 8, "3.0.0", "PFI0", true }, new object[] { sampleRate, papr, size, version, markerSource, blankingEnabled });
            // Starts {0, 10}, stops {5, 15} and markers {0, 5, 10, 15} come from the file's burst
            // properties.
            Assert.Equal(new[] { 0, 10, -1, 5, 15, -1, 0, 5, 10, 15 }, Locations(1, "wfmA"));
        }

        [Fact]
        public void ReadAndDownloadWaveformsFromFileGivesEachSessionItsWaveform()
        {
            // Session 2 gets wfm0 and session 3 gets wfm1, both under the one name "multi", so
            // their rates differ: 1000 and 500.
            EvreTro.ReadAndDownloadWaveformsFromFile(new nint[] { 2, 3 }, MultiSegmentFile, "multi");

            EvreTro.RetrieveWaveformSampleRate(2, "multi", out double first);
            EvreTro.RetrieveWaveformSampleRate(3, "multi", out double second);
            EvreTro.RetrieveWaveformSize(3, "multi", out int size);
            Assert.Equal(new object[] { 1000.0, 500.0, 8 }, new object[] { first, second, size });

            // Three sessions for a two-waveform file fail as an argument problem, and session 4 is
            // left with no names, so the failing call stored nothing for it. A session with no
            // waveforms gives null rather than an empty array.
            Assert.Throws<ArgumentException>(() => EvreTro.ReadAndDownloadWaveformsFromFile(new nint[] { 4, 5, 6 }, MultiSegmentFile, "multi"));
            EvreTro.RetrieveDownloadedWaveformNames(4, out string[] names);
            Assert.Null(names);
        }

        [Fact]
        public void DownloadUserWaveformTakesItsAttributesFromTheSamples()
        {
            // Twelve values make six complex samples, (0,0), (1,0), (0,2), (0,0), (3,4) and (0,0),
            // with powers 0, 1, 4, 0, 25 and 0.
            double[] values = { 0, 0, 1, 0, 0, 2, 0, 0, 3, 4, 0, 0 };
            string file = Tdms.Write(Tdms.Segment(Tdms.All,
                Tdms.Metadata(Tdms.ObjectWithData(Tdms.Channel("bursts"), values, "dt", 0.01)), Tdms.Values(values)));
            ComplexWaveform<ComplexDouble> waveform = null;
            ComplexWaveform<ComplexSingle> single = null;
            EvreTro.ReadWaveformFromFileComplex(file, ref waveform);
            EvreTro.ReadWaveformFromFileComplex(file, ref single);

            // With true as the last argument, bursts are found from the samples: the nonzero runs
            // 1 to 2 and 4 to 4 give starts {1, 4}, stops {2, 4} and markers {1, 2, 4, 4}.
            EvreTro.DownloadUserWaveform(7, "bursts", waveform, true);
            EvreTro.DownloadUserWaveform(7, "whole", single, false);

            EvreTro.RetrieveWaveformSize(7, "bursts", out int size);
            EvreTro.RetrieveWaveformSampleRate(7, "bursts", out double sampleRate);
            EvreTro.RetrieveWaveformPapr(7, "bursts", out double papr);
            EvreTro.RetrieveWaveformRFBlankingEnabled(7, "bursts", out bool blankingEnabled);
            // Size 6 counts complex samples, and the rate 100 is 1 / dt with dt 0.01.
            Assert.Equal(new object[] { 6, 100.0, true }, new object[] { size, sampleRate, blankingEnabled });
            // PAPR is peak power over mean power in dB: a peak of 25 and a mean of (0 + 1 + 4 + 0
            // + 25 + 0) / 6 = 5 give 10·log10(5), about 6.99, checked to 9 places.
            Assert.Equal(10 * Math.Log10(25.0 / 5.0), papr, 9);
            Assert.Equal(new[] { 1, 4, -1, 2, 4, -1, 1, 2, 4, 4 }, Locations(7, "bursts"));

            EvreTro.RetrieveWaveformRFBlankingEnabled(7, "whole", out blankingEnabled);
            Assert.False(blankingEnabled);
            // With false, the whole waveform is one burst from sample 0 to the last sample, 5, and
            // blanking is off.
            Assert.Equal(new[] { 0, -1, 5, -1, 0, 5 }, Locations(7, "whole"));
            EvreTro.RetrieveDownloadedWaveformNames(7, out string[] names);
            Assert.Equal(new[] { "bursts", "whole" }, names);
        }

        [Fact]
        public void StoredAttributesAreRetrieved()
        {
            EvreTro.StoreWaveformSampleRate(8, "stored", 2e6);
            EvreTro.StoreWaveformPeakPowerAdjustment(8, "stored", 1.25);
            EvreTro.StoreWaveformPapr(8, "stored", 9.5);
            EvreTro.StoreWaveformRuntimeScaling(8, "stored", -3.0);
            EvreTro.StoreWaveformSignalBandwidth(8, "stored", 1.6e6);
            EvreTro.StoreWaveformSize(8, "stored", 4096);
            EvreTro.RetrieveWaveformSampleRate(8, "stored", out double sampleRate);
            EvreTro.RetrieveWaveformPeakPowerAdjustment(8, "stored", out double peakPowerAdjustment);
            EvreTro.RetrieveWaveformPapr(8, "stored", out double papr);
            EvreTro.RetrieveWaveformRuntimeScaling(8, "stored", out double runtimeScaling);
            EvreTro.RetrieveWaveformSignalBandwidth(8, "stored", out double bandwidth);
            EvreTro.RetrieveWaveformSize(8, "stored", out int size);
            Assert.Equal(new object[] { 2e6, 1.25, 9.5, -3.0, 1.6e6, 4096 }, new object[] { sampleRate, peakPowerAdjustment, papr, runtimeScaling, bandwidth, size });

            EvreTro.StoreWaveformLOOffsetMode(8, "stored", EvreTroLOOffsetMode.NoOffset);
            EvreTro.RetrieveWaveformLOOffsetMode(8, "stored", out EvreTroLOOffsetMode loOffsetMode);
            Assert.Equal(EvreTroLOOffsetMode.NoOffset, loOffsetMode);

            // The marker constant is expected back as the string "marker2".
            EvreTro.StoreWaveformRFBlankingMarkerSource(8, "stored", RfsgPlaybackConstants.Marker2);
            EvreTro.StoreWaveformRFBlankingEnabled(8, "stored", true);
            EvreTro.RetrieveWaveformRFBlankingMarkerSource(8, "stored", out string markerSource);
            EvreTro.RetrieveWaveformRFBlankingEnabled(8, "stored", out bool blankingEnabled);
            Assert.Equal(new object[] { "marker2", true }, new object[] { markerSource, blankingEnabled });

            // The three lists have different lengths; they are stored as given, and no pairing of
            // starts with stops is checked.
            EvreTro.StoreWaveformBurstStartLocations(8, "stored", new[] { 3, 30 });
            EvreTro.StoreWaveformBurstStopLocations(8, "stored", new[] { 20 });
            EvreTro.StoreWaveformRFBlankingMarkerLocations(8, "stored", new[] { 7, 8, 9 });
            Assert.Equal(new[] { 3, 30, -1, 20, -1, 7, 8, 9 }, Locations(8, "stored"));

            // The shared-LO setting is kept per channel string. ch1, never stored, reads Disabled,
            // and the value stored with a null channel is the one read for an empty channel
            // string.
            EvreTro.StoreAutomaticSGSASharedLO(8, "ch0", RfsgPlaybackAutomaticSGSASharedLO.Enabled);
            EvreTro.StoreAutomaticSGSASharedLO(8, null, RfsgPlaybackAutomaticSGSASharedLO.Enabled);
            EvreTro.RetrieveAutomaticSGSASharedLO(8, "ch0", out RfsgPlaybackAutomaticSGSASharedLO ch0);
            EvreTro.RetrieveAutomaticSGSASharedLO(8, "ch1", out RfsgPlaybackAutomaticSGSASharedLO ch1);
            EvreTro.RetrieveAutomaticSGSASharedLO(8, "", out RfsgPlaybackAutomaticSGSASharedLO noChannel);
            Assert.Equal(new[] { RfsgPlaybackAutomaticSGSASharedLO.Enabled, RfsgPlaybackAutomaticSGSASharedLO.Disabled, RfsgPlaybackAutomaticSGSASharedLO.Enabled }, new[] { ch0, ch1, noChannel });

            // An unknown name on a known session and a known name on session 9, which holds
            // nothing, both throw ArgumentException.
            Assert.Throws<ArgumentException>(() => EvreTro.RetrieveWaveformSampleRate(8, "never stored", out _));
            Assert.Throws<ArgumentException>(() => EvreTro.RetrieveWaveformSampleRate(9, "stored", out _));
        }

        [Fact]
        public void ClearedWaveformsAreGone()
        {
            EvreTro.ReadAndDownloadWaveformFromFile(10, MultiSegmentFile, "a");
            EvreTro.ReadAndDownloadWaveformFromFile(10, MultiSegmentFile, "b");

            EvreTro.ClearWaveform(10, "a");
            EvreTro.RetrieveDownloadedWaveformNames(10, out string[] names);
            Assert.Equal(new[] { "b" }, names);
            Assert.Throws<ArgumentException>(() => EvreTro.RetrieveWaveformSize(10, "a", out _));
            // Clearing a name that is already gone throws, as retrieving it does.
            Assert.Throws<ArgumentException>(() => EvreTro.ClearWaveform(10, "a"));

            EvreTro.ClearAllWaveforms(10);
            EvreTro.RetrieveDownloadedWaveformNames(10, out names);
            // After ClearAllWaveforms the name list is null, the same as for a session never used.
            Assert.Null(names);
            Assert.Throws<ArgumentException>(() => EvreTro.RetrieveWaveformSize(10, "b", out _));
        }

        [Fact]
        public void ScriptsMayGenerateOnlyDownloadedWaveforms()
        {
            EvreTro.ReadAndDownloadWaveformFromFile(11, MultiSegmentFile, "wfmA");
            EvreTro.StoreWaveformSampleRate(11, "storedOnly", 1e6);
            EvreTro.ReadAndDownloadWaveformsFromFile(new nint[] { 12, 13 }, MultiSegmentFile, "w");

            // The generate keyword is matched in any letter case and may be followed by a marker
            // clause; wfmA was downloaded, so the script is accepted.
            EvreTro.SetScriptToGenerateSingleRfsg(11, "script s\n  repeat forever\n    GENERATE wfmA marker0(0)\n  end repeat\nend script");
            EvreTro.SetScriptToGenerateMultipleRfsg(new nint[] { 12, 13 }, "script s\ngenerate w\nend script");

            // storedOnly has attributes from Store calls but was never downloaded, so the script
            // is rejected and the message names the waveform.
            var exception = Assert.Throws<ArgumentException>(() => EvreTro.SetScriptToGenerateSingleRfsg(11, "script s\nGenerate storedOnly\nend script"));
            Assert.Contains("storedOnly", exception.Message);
            // With several sessions, each one must hold the waveform; session 14 holds nothing.
            Assert.Throws<ArgumentException>(() => EvreTro.SetScriptToGenerateMultipleRfsg(new nint[] { 12, 14 }, "script s\ngenerate w\nend script"));
        }
    }
}
