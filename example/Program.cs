/*
 * Reads a waveform file into memory and prints its sample count and sample interval. It then
 * downloads the same file to the session under a fixed name and queries that waveform's sample
 * rate, PAPR, size and burst locations, plus all downloaded names. Finally it sets a looping
 * script that generates the waveform and clears it. Exit code 2 means a wrong argument count, 1
 * means any step threw, and 0 means success.
 */
using System;

namespace NationalInstruments.ModularInstruments.EvreTro.Example
{
    /// <summary>Reads a waveform file, downloads its waveform to a session and shows what the session holds.</summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Exactly one argument, the file path, is accepted; any other count returns before any
            // session call.
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example WAVEFORM_FILE.tdms");
                return 2;
            }

            // The device stand-in accepts any session handle; on a real system it comes from niRFSG_InitWithOptions.
            nint session = 1;
            string filePath = args[0];
            const string waveformName = "example";
            try
            {
                // Passed by ref as null, so the print below relies on the read assigning it.
                ComplexWaveform<ComplexDouble> waveform = null;
                EvreTro.ReadWaveformFromFileComplex(filePath, ref waveform);
                Console.WriteLine("Read {0} samples, dt {1} s", waveform.SampleCount, waveform.PrecisionTiming.SampleInterval.TotalSeconds);

                // The file is read a second time here, and waveformName then keys every later
                // query, the script and the clear.
                EvreTro.ReadAndDownloadWaveformFromFile(session, filePath, waveformName);
                EvreTro.RetrieveWaveformSampleRate(session, waveformName, out double sampleRate);
                EvreTro.RetrieveWaveformPapr(session, waveformName, out double papr);
                EvreTro.RetrieveWaveformSize(session, waveformName, out int size);
                // Both arrays start null and are filled through ref by the two retrieval calls.
                int[] burstStarts = null, burstStops = null;
                EvreTro.RetrieveWaveformBurstStartLocations(session, waveformName, ref burstStarts);
                EvreTro.RetrieveWaveformBurstStopLocations(session, waveformName, ref burstStops);
                EvreTro.RetrieveDownloadedWaveformNames(session, out string[] names);
                Console.WriteLine("Downloaded '{0}': sample rate {1} S/s, PAPR {2:F2} dB, size {3}", waveformName, sampleRate, papr, size);
                Console.WriteLine("Burst starts: {0}; burst stops: {1}", string.Join(", ", burstStarts), string.Join(", ", burstStops));
                Console.WriteLine("Downloaded waveforms: {0}", string.Join(", ", names));

                // The script text embeds waveformName, so it generates the waveform downloaded
                // above, repeating without end.
                EvreTro.SetScriptToGenerateSingleRfsg(session, "script playback\n  repeat forever\n    generate " + waveformName + "\n  end repeat\nend script");
                Console.WriteLine("Script set to generate '{0}'", waveformName);
                EvreTro.ClearWaveform(session, waveformName);
                Console.WriteLine("Cleared '{0}'", waveformName);
                return 0;
            }
            catch (Exception exception)
            {
                // Only the message is reported, without a stack trace.
                Console.Error.WriteLine(exception.Message);
                return 1;
            }
        }
    }
}
