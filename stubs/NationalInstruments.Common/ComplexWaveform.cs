// Stand-in for the vendor's NationalInstruments.Common assembly: a complex waveform (samples and timing) and
// the service through which EvreTro fills it.
using System;

namespace NationalInstruments
{
    public enum WaveformChangeType
    {
        TimingChanged,
    }

    public interface IComplexWaveformService2<T>
    {
        void InvalidateData();

        ArraySegment<T> RequestBuffer(int sampleCount);

        void LoadData(T[] data);

        void SetTimingNoChangedEvent(PrecisionWaveformTiming timing);

        void OnChanged(int startIndex, int count, WaveformChangeType changeType);
    }

    public class ComplexWaveform<T> : IServiceProvider, IComplexWaveformService2<T>
    {
        private T[] samples;

        public ComplexWaveform(int sampleCount)
        {
            samples = new T[sampleCount];
        }

        public int SampleCount
        {
            get { return samples.Length; }
        }

        public PrecisionWaveformTiming PrecisionTiming { get; private set; }

        public T[] GetRawData()
        {
            return (T[])samples.Clone();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IComplexWaveformService2<T>) ? this : null;
        }

        void IComplexWaveformService2<T>.InvalidateData()
        {
            samples = Array.Empty<T>();
        }

        ArraySegment<T> IComplexWaveformService2<T>.RequestBuffer(int sampleCount)
        {
            if (samples.Length != sampleCount)
            {
                samples = new T[sampleCount];
            }
            return new ArraySegment<T>(samples);
        }

        void IComplexWaveformService2<T>.LoadData(T[] data)
        {
            samples = (T[])data.Clone();
        }

        void IComplexWaveformService2<T>.SetTimingNoChangedEvent(PrecisionWaveformTiming timing)
        {
            PrecisionTiming = timing;
        }

        void IComplexWaveformService2<T>.OnChanged(int startIndex, int count, WaveformChangeType changeType)
        {
            // This stand-in raises no change events: nothing that EvreTro calls listens for them.
        }
    }
}
