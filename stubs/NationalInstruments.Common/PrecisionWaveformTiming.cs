// Stand-in for the vendor's NationalInstruments.Common assembly: waveform timing, held in seconds.
namespace NationalInstruments
{
    public struct PrecisionTimeSpan
    {
        private readonly double seconds;

        public PrecisionTimeSpan(double seconds)
        {
            this.seconds = seconds;
        }

        public double TotalSeconds
        {
            get { return seconds; }
        }
    }

    public class PrecisionWaveformTiming
    {
        private PrecisionWaveformTiming(PrecisionTimeSpan sampleInterval, PrecisionTimeSpan timeOffset)
        {
            SampleInterval = sampleInterval;
            TimeOffset = timeOffset;
        }

        public PrecisionTimeSpan SampleInterval { get; private set; }

        public PrecisionTimeSpan TimeOffset { get; private set; }

        public static PrecisionWaveformTiming CreateWithRegularInterval(PrecisionTimeSpan sampleInterval, PrecisionTimeSpan timeOffset)
        {
            return new PrecisionWaveformTiming(sampleInterval, timeOffset);
        }
    }
}
