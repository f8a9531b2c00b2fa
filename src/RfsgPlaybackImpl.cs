/*
 * Wraps a native waveform-playback library for signal-generator sessions and waveform files, and
 * turns its integer status codes into .NET exceptions. Every wrapper passes the native status
 * through TestForError, which throws for any negative code; ThrowError then asks GetError for the
 * extended description and chooses an exception kind from the reported code. Reads of variable
 * length take two passes: a first call with a zero-length buffer returns the size, and a second
 * call fills a buffer of that size. The complex waveform readers choose double or single precision
 * from T. They load samples and timing into ComplexWaveform objects through
 * IComplexWaveformService2 and raise one timing-changed notification per waveform.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.EvreTro.Internal
{
    #region RFSG Playback Implementation Class
    /// <summary>
    /// It has no fields, so each method depends only on its arguments and on what the native call
    /// does with them; most methods return the non-negative native status and throw for anything
    /// below zero.
    /// </summary>
    internal static class RfsgPlaybackImpl
    {
    

        /// <summary>
        /// Zero and positive statuses are returned unchanged so callers can pass them on; every
        /// wrapper in this class sends its native result through here.
        /// </summary>
        private static int TestForError(int status)
        {
            if (status < 0)
            {
                // ThrowError only builds the exception, and the throw happens here, so the trace
                // starts at the wrapper that called TestForError.
                throw ThrowError(status);
            }
            return status;
        }

        /// <summary>
        /// Builds, but does not throw, the exception for a failed call: it fetches the extended
        /// description, appends a labelled error code, and picks a builder method by code range.
        /// </summary>
        private static Exception ThrowError(int code)
        {
            string errorDescription;

            // Get extended error information
            GetError(out code, out errorDescription);

            // Add header and error code to error description
            errorDescription = errorDescription + System.Environment.NewLine + RfsgPlaybackExceptionBuilder.GetResourceString("xErrorCode") + ": " + code;

            // The code used here is the one GetError writes back, not the status originally passed
            // in. For example, description "X" with reported code -303810 becomes "X", a newline,
            // the "xErrorCode" resource label, ": -303810", and falls into the argument group
            // below.
            switch (code)
            {
                // These four codes, -303816 to -303814 and -303801, all map to the
                // internal-exception builder.
                case -303816:
                case -303815:
                case -303814:
                case -303801:
                    return RfsgPlaybackExceptionBuilder.InternalException(errorDescription);
                // -303802 and -303805 both use the plain out-of-memory builder, and -303803 uses
                // the separate LV variant.
                case -303802:
                    return RfsgPlaybackExceptionBuilder.OutOfMemoryException(errorDescription);
                case -303803:
                    return RfsgPlaybackExceptionBuilder.OutOfMemoryExceptionLV(errorDescription);
                case -303804:
                    return RfsgPlaybackExceptionBuilder.TDMSInteractionException(errorDescription);
                case -303805:
                    return RfsgPlaybackExceptionBuilder.OutOfMemoryException(errorDescription);

                // This group covers -303836 through -303817 and -303813 through -303806, 28 codes
                // in total. The codes -303816 to -303814 lie between these two runs and are
                // handled above.
                case -303836:
                case -303835:
                case -303834:
                case -303833:
                case -303832:
                case -303831:
                case -303830:
                case -303829:
                case -303828:
                case -303827:
                case -303826:
                case -303825:
                case -303824:
                case -303823:
                case -303822:
                case -303821:
                case -303820:
                case -303819:
                case -303818:
                case -303817:
                case -303813:
                case -303812:
                case -303811:
                case -303810:
                case -303809:
                case -303808:
                case -303807:
                case -303806:
                    return RfsgPlaybackExceptionBuilder.ArgumentException(errorDescription);
                // Any other negative code, including codes outside the -3038xx range, yields the
                // general exception builder.
                default:
                    return RfsgPlaybackExceptionBuilder.Exception(errorDescription);

            }
        }

        internal static int ReadAndDownloadWaveformFromFile(IntPtr rfsgSession, string filePath, string rfsgWaveformName)
        {
            // Loads a waveform from the file into one session under the given name; the status
            // check throws on failure.
            return TestForError(RfsgPlaybackNativeMethods.ReadAndDownloadWaveformFromFile(rfsgSession, filePath, rfsgWaveformName));
        }

        internal static int ReadAndDownloadWaveformsFromFile(IntPtr[] rfsgSessions, string filePath, string rfsgWaveformName)
        {
            // The session count comes from the array length, so a null array fails with
            // NullReferenceException before the native call.
            return TestForError(RfsgPlaybackNativeMethods.ReadAndDownloadWaveformsFromFile(rfsgSessions, rfsgSessions.Length, filePath, rfsgWaveformName));
        }

        /// <summary>
        /// Fills outputWaveform with one waveform from the file in two passes. The first call uses
        /// a zero buffer size to learn the sample count, and the second call reads into a buffer of
        /// that count taken from the waveform's own service. If outputWaveform is null, a new
        /// waveform is created; otherwise the one passed in is reused.
        /// </summary>
        internal static int ReadWaveformFromFileComplex<T>(string filePath, ref ComplexWaveform<T> outputWaveform)
        {
            int actualNumberOfSamples = 0;
            double t0 = 0.0;
            double dt = 0.0;
            int statusCode;
            int actualNumberOfSamples2 = 0;
            bool useDoubleType;

            ComplexDouble[] complexDoubleData = null;
            ComplexSingle[] complexSingleData = null;

            // Only ComplexDouble and ComplexSingle are accepted; any other T throws before the
            // file is touched. useDoubleType then selects the F64 or F32 native entry points for
            // both passes.
            Type t = typeof(T);
            if (t == typeof(ComplexDouble))
            {
                useDoubleType = true;
            }
            else if (t == typeof(ComplexSingle))
            {
                useDoubleType = false;
            }
            else
            {
                throw RfsgPlaybackExceptionBuilder.InvalidWaveformTypeException();
            }

            // Size query: with a requested length of 0 and a null array, this call only reports
            // actualNumberOfSamples, for example 1000 for a 1000-sample waveform.
            if(useDoubleType)
            {
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileComplexF64(filePath, 0, out t0, out dt, ref complexDoubleData, out actualNumberOfSamples));
            }
            else
            {
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileComplexF32(filePath, 0, out t0, out dt, ref complexSingleData, out actualNumberOfSamples));
            }

            if (statusCode >= 0)
            {
                // A waveform passed in is not reallocated here; its storage comes from
                // RequestBuffer with the sample count found in the first pass.
                outputWaveform = outputWaveform ?? new ComplexWaveform<T>(actualNumberOfSamples);
                IComplexWaveformService2<T> waveformService = ((IServiceProvider)outputWaveform).GetService(typeof(IComplexWaveformService2<T>)) as IComplexWaveformService2<T>;
                // Data is invalidated before the buffer is requested and written, so the
                // waveform's service is told its previous contents no longer hold.
                waveformService.InvalidateData();

                if (useDoubleType)
                {
                    // T is generic, so the buffer's array is cast through object to the concrete
                    // element type that the F64 overload takes.
                    complexDoubleData = (object)waveformService.RequestBuffer(actualNumberOfSamples).Array as ComplexDouble[];
                    // Second pass: the length from the first pass is now passed as the buffer
                    // size, and t0 and dt are read again along with the samples.
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileComplexF64(filePath, actualNumberOfSamples, out t0, out dt, ref complexDoubleData, out actualNumberOfSamples2));
                }
                else
                {
                    complexSingleData = (object)waveformService.RequestBuffer(actualNumberOfSamples).Array as ComplexSingle[];
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileComplexF32(filePath, actualNumberOfSamples, out t0, out dt, ref complexSingleData, out actualNumberOfSamples2));
                }
                // Timing is set without raising an event, and one TimingChanged notification
                // covering every sample follows. For a file with dt = 1e-6 s and t0 = 0, the
                // waveform gets a regular 1 µs sample interval starting at offset 0.
                waveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt), new PrecisionTimeSpan(t0)));
                waveformService.OnChanged(0, outputWaveform.SampleCount, WaveformChangeType.TimingChanged);            
            }

            return statusCode;
        }

        /// <summary>
        /// Reads numberOfWaveforms waveforms from one file in two passes. The native call returns
        /// all samples in one flat array, and that array is then sliced into per-waveform copies.
        /// The output array is replaced when it is null or the wrong length, and elements already
        /// present are reused.
        /// </summary>
        internal static int ReadWaveformsFromFileComplex<T>(string filePath, int numberOfWaveforms, ref ComplexWaveform<T>[] outputWaveforms)
        {
            int actualNumberOfSamples = 0, actualNumberOfSamples2 = 0;
            // One start time and one sample interval per waveform; the native calls fill these
            // arrays by ref in both passes.
            double[] t0 = new double[numberOfWaveforms];
            double[] dt = new double[numberOfWaveforms];
            ComplexDouble[] complexDoubleData = null;
            ComplexSingle[] complexSingleData = null;
            bool useDoubleType;
            int statusCode;

            Type t = typeof(T);
            if (t == typeof(ComplexDouble))
            {
                useDoubleType = true;
            }
            else if (t == typeof(ComplexSingle))
            {
                useDoubleType = false;
            }
            else
            {
                throw RfsgPlaybackExceptionBuilder.InvalidWaveformTypeException();
            }

            if(useDoubleType)
            {
                // Size query with a zero buffer length. actualNumberOfSamples comes back as the
                // per-waveform count, which the flat buffer below is multiplied out from.
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformsFromFileComplexF64(filePath, numberOfWaveforms, 0, ref t0, ref dt, ref complexDoubleData, out actualNumberOfSamples));
            }
            else
            {
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformsFromFileComplexF32(filePath, numberOfWaveforms, 0, ref t0, ref dt, ref complexSingleData, out actualNumberOfSamples));
            }            

            if (statusCode >= 0)
            {
                if(useDoubleType)
                {
                    // The flat buffer holds numberOfWaveforms blocks of equal length. For example,
                    // 3 waveforms of 500 samples need 1500 elements, with waveform 1 occupying
                    // indices 500 to 999.
                    complexDoubleData = new ComplexDouble[numberOfWaveforms * actualNumberOfSamples];
                }
                else
                {
                    complexSingleData = new ComplexSingle[numberOfWaveforms * actualNumberOfSamples];
                }
                if(useDoubleType)
                {
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformsFromFileComplexF64(filePath, numberOfWaveforms, actualNumberOfSamples, ref t0, ref dt, ref complexDoubleData, out actualNumberOfSamples2));
                }
                else
                {
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformsFromFileComplexF32(filePath, numberOfWaveforms, actualNumberOfSamples, ref t0, ref dt, ref complexSingleData, out actualNumberOfSamples2));
                }

                // Reallocating only on a length mismatch lets a caller's array of waveform objects
                // be refilled in place on repeated reads.
                if (outputWaveforms == null || outputWaveforms.Length != numberOfWaveforms)
                {
                    outputWaveforms = new ComplexWaveform<T>[numberOfWaveforms];
                }

                for (int i = 0; i < numberOfWaveforms && statusCode >= 0; i++)
                {
                    // New waveforms are sized from actualNumberOfSamples2, the count reported by
                    // the second pass.
                    outputWaveforms[i] = outputWaveforms[i] ?? new ComplexWaveform<T>(actualNumberOfSamples2);
                    IComplexWaveformService2<T> waveformService = ((IServiceProvider)outputWaveforms[i]).GetService(typeof(IComplexWaveformService2<T>)) as IComplexWaveformService2<T>;
                    waveformService.InvalidateData();

                    // Each waveform gets its own new array, and LoadData takes it. Unlike the
                    // single-waveform readers, samples are copied here rather than read straight
                    // into a service buffer.
                    T[] complexData = new T[actualNumberOfSamples2];
                    if(useDoubleType)
                    {
                        // The block for waveform i starts at i times the per-waveform count. With
                        // 500 samples, i = 2 copies indices 1000 to 1499.
                        Array.Copy(complexDoubleData, i * actualNumberOfSamples2, complexData, 0, actualNumberOfSamples2);    
                    }
                    else
                    {
                        Array.Copy(complexSingleData, i * actualNumberOfSamples2, complexData, 0, actualNumberOfSamples2);
                    }  

                    waveformService.LoadData(complexData);        
                             
                    // Each waveform takes its own t0 and dt from the arrays the native call
                    // filled, followed by one TimingChanged notification over its full length.
                    waveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt[i]), new PrecisionTimeSpan(t0[i])));
                    waveformService.OnChanged(0, outputWaveforms[i].SampleCount, WaveformChangeType.TimingChanged);                    
                }
            }

            return statusCode;
        }

        /// <summary>
        /// Works like ReadWaveformFromFileComplex, but selects the waveform in the file by
        /// waveformIndex, which is passed unchanged to both native passes.
        /// </summary>
        internal static int ReadWaveformFromFileByIndexComplex<T>(string filePath, int waveformIndex, ref ComplexWaveform<T> outputWaveform)
        {
            int actualNumberOfSamples = 0;
            double t0 = 0.0;
            double dt = 0.0;
            int statusCode;
            int actualNumberOfSamples2 = 0;
            bool useDoubleType;

            ComplexDouble[] complexDoubleData = null;
            ComplexSingle[] complexSingleData = null;

            Type t = typeof(T);
            if (t == typeof(ComplexDouble))
            {
                useDoubleType = true;
            }
            else if (t == typeof(ComplexSingle))
            {
                useDoubleType = false;
            }
            else
            {
                throw RfsgPlaybackExceptionBuilder.InvalidWaveformTypeException();
            }

            if(useDoubleType)
            {
                // First pass with a zero buffer size, used only to learn the sample count of the
                // waveform at waveformIndex.
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileByIndexComplexF64(filePath, waveformIndex, 0, out t0, out dt, ref complexDoubleData, out actualNumberOfSamples));
            }
            else
            {
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileByIndexComplexF32(filePath, waveformIndex, 0, out t0, out dt, ref complexSingleData, out actualNumberOfSamples));
            }

            if (statusCode >= 0)
            {
                // As in the single-waveform reader, a null output gets a new waveform of the
                // reported size; otherwise the existing object is refilled through its service.
                outputWaveform = outputWaveform ?? new ComplexWaveform<T>(actualNumberOfSamples);
                IComplexWaveformService2<T> waveformService = ((IServiceProvider)outputWaveform).GetService(typeof(IComplexWaveformService2<T>)) as IComplexWaveformService2<T>;
                waveformService.InvalidateData();

                if(useDoubleType)
                {
                    complexDoubleData = (object)waveformService.RequestBuffer(actualNumberOfSamples).Array as ComplexDouble[];
                    // Second pass into the service's buffer, with the same index and the count
                    // from the first pass.
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileByIndexComplexF64(filePath, waveformIndex, actualNumberOfSamples, out t0, out dt, ref complexDoubleData, out actualNumberOfSamples2));
                }
                else
                {
                    complexSingleData = (object)waveformService.RequestBuffer(actualNumberOfSamples).Array as ComplexSingle[];
                    statusCode = TestForError(RfsgPlaybackNativeMethods.ReadWaveformFromFileByIndexComplexF32(filePath, waveformIndex, actualNumberOfSamples, out t0, out dt, ref complexSingleData, out actualNumberOfSamples2));
                }

                // Timing is applied silently, then announced once for the whole sample range.
                waveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt), new PrecisionTimeSpan(t0)));
                waveformService.OnChanged(0, outputWaveform.SampleCount, WaveformChangeType.TimingChanged);
            }

            return statusCode;
        }

        /// <summary>
        /// Removes one named waveform from the session; ClearAllWaveforms below takes only the
        /// session handle.
        /// </summary>
        internal static int ClearWaveform(IntPtr rfsgSession, string waveformName)
        {
            return TestForError(RfsgPlaybackNativeMethods.ClearWaveform(rfsgSession, waveformName));
        }

        internal static int ClearAllWaveforms(IntPtr rfsgSession)
        {
            return TestForError(RfsgPlaybackNativeMethods.ClearAllWaveforms(rfsgSession));
        }

        /// <summary>
        /// The Store methods in this group attach one property to a named waveform on the session.
        /// Each returns the status, or throws if it is negative.
        /// </summary>
        internal static int StoreWaveformSampleRate(IntPtr rfsgSession, string waveformName, double sampleRate)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformSampleRate(rfsgSession, waveformName, sampleRate));
        }

        internal static int StoreWaveformPeakPowerAdjustment(IntPtr rfsgSession, string waveformName, double peakPowerAdjustment)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformPeakPowerAdjustment(rfsgSession, waveformName, peakPowerAdjustment));
        }

        internal static int StoreWaveformRFBlankingMarkerLocations(IntPtr rfsgSession, string waveformName, int[] markerLocations)
        {
            // The marker count passed to the native call comes from the array length, so a null
            // array throws before the call. The two burst-location methods below follow the same
            // rule.
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformRFBlankingMarkerLocations(rfsgSession, waveformName, markerLocations, markerLocations.Length));
        }

        internal static int StoreWaveformBurstStartLocations(IntPtr rfsgSession, string waveformName, int[] burstStartLocations)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformBurstStartLocations(rfsgSession, waveformName, burstStartLocations, burstStartLocations.Length));
        }

        internal static int StoreWaveformBurstStopLocations(IntPtr rfsgSession, string waveformName, int[] burstStopLocations)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformBurstStopLocations(rfsgSession, waveformName, burstStopLocations, burstStopLocations.Length));
        }


        /// <summary>
        /// The Retrieve methods read back properties stored on a named waveform; their out values
        /// come straight from the native call.
        /// </summary>
        internal static int RetrieveWaveformSampleRate(IntPtr rfsgSession, string waveformName, out double sampleRate)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformSampleRate(rfsgSession, waveformName, out sampleRate));
        }

        internal static int RetrieveWaveformPeakPowerAdjustment(IntPtr rfsgSession, string waveformName, out double peakPowerAdjustment)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformPeakPowerAdjustment(rfsgSession, waveformName, out peakPowerAdjustment));
        }

        /// <summary>
        /// Two passes, as for samples: the first call with length 0 and a null array returns the
        /// marker count, and the second fills an array of exactly that size. The second call runs
        /// even when the count is zero.
        /// </summary>
        internal static int RetrieveWaveformRFBlankingMarkerLocations(IntPtr rfsgSession, string waveformName, ref int[] markerLocations)
        {
            int actualNumberOfLocations = 0;
            int markerLocationsLength = 0;
            int statusCode = 0;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformRFBlankingMarkerLocations(rfsgSession, waveformName, 0, ref dummyData, out markerLocationsLength));
            if (statusCode >= 0)
            {
                // The caller's array is reused when its length already matches the count;
                // otherwise, a null array included, it is replaced, so the ref parameter may come
                // back as a new object.
                if (markerLocations == null || markerLocations.Length != markerLocationsLength)
                {
                    markerLocations = new int[markerLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformRFBlankingMarkerLocations(rfsgSession, waveformName, markerLocationsLength, ref markerLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Same two-pass sizing and array reuse as the marker-location method, applied to burst
        /// start locations.
        /// </summary>
        internal static int RetrieveWaveformBurstStartLocations(IntPtr rfsgSession, string waveformName, ref int[] burstStartLocations)
        {
            int actualNumberOfLocations = 0;
            int burstStartLocationsLength = 0;
            int statusCode = 0;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformBurstStartLocations(rfsgSession, waveformName, 0, ref dummyData, out burstStartLocationsLength));
            if (statusCode >= 0)
            {
                if (burstStartLocations == null || burstStartLocations.Length != burstStartLocationsLength)
                {
                    burstStartLocations = new int[burstStartLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformBurstStartLocations(rfsgSession, waveformName, burstStartLocationsLength, ref burstStartLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Same two-pass sizing and array reuse as above, applied to burst stop locations.
        /// </summary>
        internal static int RetrieveWaveformBurstStopLocations(IntPtr rfsgSession, string waveformName, ref int[] burstStopLocations)
        {
            int actualNumberOfLocations = 0;
            int burstStopLocationsLength = 0;
            int statusCode = 0;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformBurstStopLocations(rfsgSession, waveformName, 0, ref dummyData, out burstStopLocationsLength));
            if (statusCode >= 0)
            {
                if (burstStopLocations == null || burstStopLocations.Length != burstStopLocationsLength)
                {
                    burstStopLocations = new int[burstStopLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformBurstStopLocations(rfsgSession, waveformName, burstStopLocationsLength, ref burstStopLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Version text for a waveform already downloaded to the session;
        /// ReadWaveformFileVersionFromFile below reads it from a file path instead.
        /// </summary>
        internal static int RetrieveWaveformFileVersion(IntPtr rfsgSession, string waveformName, out string waveformFileVersion)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformFileVersion(rfsgSession, waveformName, out waveformFileVersion));
        }

        internal static int ReadWaveformFileVersionFromFile(string filePath, out string waveformFileVersion)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadWaveformFileVersionFromFile(filePath, out waveformFileVersion));
        }

        /// <summary>
        /// Sends script text to one session; the multiple-session variant below passes the array
        /// and its length together.
        /// </summary>
        internal static int SetScriptToGenerateSingleRfsg(IntPtr rfsgSession, string scriptText)
        {
            return TestForError(RfsgPlaybackNativeMethods.SetScriptToGenerateSingleRFSG(rfsgSession, scriptText));
        }

        internal static int SetScriptToGenerateMultipleRfsg(IntPtr[] rfsgSessions, string scriptText)
        {
            return TestForError(RfsgPlaybackNativeMethods.SetScriptToGenerateMultipleRFSG(rfsgSessions, rfsgSessions.Length, scriptText));
        }

        /// <summary>
        /// The ReadXFromFile methods read a property of the waveform at waveformIndex directly from
        /// the file, with no session involved.
        /// </summary>
        internal static int ReadPeakPowerAdjustmentFromFile(string filePath, int waveformIndex, out double peakPowerAdjustment)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadPeakPowerAdjustmentFromFile(filePath, waveformIndex, out peakPowerAdjustment));
        }

        internal static int ReadSampleRateFromFile(string filePath, int waveformIndex, out double sampleRate)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadSampleRateFromFile(filePath, waveformIndex, out sampleRate));
        }

        /// <summary>
        /// Two-pass read from a file. When the first pass reports zero locations, the second call
        /// is skipped and markerLocations is left as passed in, so a null array stays null. This
        /// differs from the session version, which always allocates.
        /// </summary>
        internal static int ReadRFBlankingMarkerLocationsFromFile(string filePath, int waveformIndex, ref int[] markerLocations)
        {
            int actualNumberOfLocations = 0;
            int markerLocationsLength = 0;
            int statusCode;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.ReadRFBlankingMarkerLocationsFromFile(filePath, waveformIndex, 0, ref dummyData, out markerLocationsLength));
            // Both conditions must hold: a non-negative status and at least one location. A count
            // of 0 goes straight to the return.
            if (statusCode >= 0 && markerLocationsLength > 0)
            {
                if (markerLocations == null || markerLocations.Length != markerLocationsLength)
                {
                    markerLocations = new int[markerLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadRFBlankingMarkerLocationsFromFile(filePath, waveformIndex, markerLocationsLength, ref markerLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Same zero-count short cut and array reuse as the file-based marker-location read.
        /// </summary>
        internal static int ReadBurstStartLocationsFromFile(string filePath, int waveformIndex, ref int[] burstStartLocations)
        {
            int actualNumberOfLocations = 0;
            int burstStartLocationsLength = 0;
            int statusCode;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.ReadBurstStartLocationsFromFile(filePath, waveformIndex, 0, ref dummyData, out burstStartLocationsLength));
            if (statusCode >= 0 && burstStartLocationsLength > 0)
            {
                if (burstStartLocations == null || burstStartLocations.Length != burstStartLocationsLength)
                {
                    burstStartLocations = new int[burstStartLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadBurstStartLocationsFromFile(filePath, waveformIndex, burstStartLocationsLength, ref burstStartLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Same zero-count short cut and array reuse as the file-based marker-location read.
        /// </summary>
        internal static int ReadBurstStopLocationsFromFile(string filePath, int waveformIndex, ref int[] burstStopLocations)
        {
            int actualNumberOfLocations = 0;
            int burstStopLocationsLength = 0;
            int statusCode;
            int[] dummyData = null;

            statusCode = TestForError(RfsgPlaybackNativeMethods.ReadBurstStopLocationsFromFile(filePath, waveformIndex, 0, ref dummyData, out burstStopLocationsLength));
            if (statusCode >= 0 && burstStopLocationsLength > 0)
            {
                if (burstStopLocations == null || burstStopLocations.Length != burstStopLocationsLength)
                {
                    burstStopLocations = new int[burstStopLocationsLength];
                }
                statusCode = TestForError(RfsgPlaybackNativeMethods.ReadBurstStopLocationsFromFile(filePath, waveformIndex, burstStopLocationsLength, ref burstStopLocations, out actualNumberOfLocations));
            }

            return statusCode;
        }

        /// <summary>
        /// Gets all names downloaded on the session as one string and splits it into an array.
        /// </summary>
        internal static int RetrieveDownloadedWaveformNames(IntPtr rfsgSession, out string[] waveformNames)
        {
            int statusCode = 0;
            string waveformNamesAtOnce;
            // Names are split only when the native status is strictly positive. A status of
            // exactly 0 gives waveformNames = null, not an empty array.
            if (TestForError(RfsgPlaybackNativeMethods.RetrieveDownloadedWaveformNames(rfsgSession, out waveformNamesAtOnce)) > 0)
            {
                // The text is split on commas with no trimming, so "a,b" gives {"a", "b"} and "a,
                // b" gives {"a", " b"}.
                waveformNames = waveformNamesAtOnce.Split(',');
            }
            else
            {
                waveformNames = null;
            }

            return statusCode;
        }


        /// <summary>
        /// Supplies the code and description that ThrowError uses to build its message; the native
        /// call writes errorCode, replacing the 0 set first.
        /// </summary>
        internal static int GetError(out int errorCode, out string errorDescription)
        {
            errorCode = 0;
            return TestForError(RfsgPlaybackNativeMethods.GetError(out errorCode, out errorDescription));
        }

        internal static int StoreWaveformRFBlankingMarkerSource(IntPtr rfsgSession, string waveformName, string markerSource)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformRFBlankingMarkerSource(rfsgSession, waveformName, markerSource));
        }

        /// <summary>
        /// The bool is passed straight to the native call; the retrieve and file-read counterparts
        /// below get an int back and convert it.
        /// </summary>
        internal static int StoreWaveformRFBlankingEnabled(IntPtr rfsgSession, string waveformName, bool rfBlankingEnabled)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformRFBlankingEnabled(rfsgSession, waveformName, rfBlankingEnabled));
        }

        internal static int RetrieveWaveformRFBlankingMarkerSource(IntPtr rfsgSession, string waveformName, out string markerSource)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformRFBlankingMarkerSource(rfsgSession, waveformName, out markerSource));
        }

        internal static int RetrieveWaveformRFBlankingEnabled(IntPtr rfsgSession, string waveformName, out bool rfBlankingEnabled)
        {
            int enabled;
            int status = TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformRFBlankingEnabled(rfsgSession, waveformName, out enabled));
            // Any non-zero int from the native side counts as enabled, and only 0 counts as
            // disabled.
            rfBlankingEnabled = enabled != 0;
            return status;
        }
       
        
        internal static int ReadRFBlankingMarkerSourceFromFile(string filePath, int waveformIndex, out string markerSource)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadRFBlankingMarkerSourceFromFile(filePath, waveformIndex, out markerSource));
        }

        internal static int ReadRFBlankingEnabledFromFile(string filePath, int waveformIndex, out bool rfBlankingEnabled)
        {
            int enabled;
            int status = TestForError(RfsgPlaybackNativeMethods.ReadRFBlankingEnabledFromFile(filePath, waveformIndex, out enabled));
            // Any non-zero int counts as enabled here too, matching the session-based retrieve
            // above.
            rfBlankingEnabled = enabled != 0;
            return status; 
        }

        /// <summary>
        /// Sends a caller-built waveform to the session under waveformName. Its timing is converted
        /// to seconds, and the raw sample array is passed with the F64 or F32 entry point chosen by
        /// T. Any other element type throws; burstPresent is passed through unchanged.
        /// </summary>
        internal static int DownloadUserWaveform<T>(IntPtr rfsgSession, string waveformName, ComplexWaveform<T> waveform, bool burstPresent)
        {
            double t0 = 0, dt = 0;  
            // The raw array is fetched before the type check, so an unsupported T still calls
            // GetRawData and only then reaches the throw.
            T[] sampleData = waveform.GetRawData();   
            int sampleCount = 0;

            // Timing is reduced to two doubles in seconds. For a waveform at 1 MS/s with no
            // offset, t0 = 0 and dt = 1e-6.
            t0 = waveform.PrecisionTiming.TimeOffset.TotalSeconds;
            dt = waveform.PrecisionTiming.SampleInterval.TotalSeconds;
            // The count sent to the native call is the waveform's SampleCount, not
            // sampleData.Length.
            sampleCount = waveform.SampleCount;

            System.Type type = typeof(T);
            if (type == typeof(ComplexDouble))
            {
                // A T[] cannot be cast directly to ComplexDouble[] in generic code, so the cast
                // goes through object; it succeeds because T was just checked to be ComplexDouble.
                ComplexDouble[] waveformData = (ComplexDouble[])((object)sampleData);
                return TestForError(RfsgPlaybackNativeMethods.DownloadUserWaveformComplexF64(rfsgSession, waveformName, t0, dt, waveformData, sampleCount, burstPresent));
            }
            else if (type == typeof(ComplexSingle))
            {
                ComplexSingle[] waveformData = (ComplexSingle[])((object)sampleData);
                return TestForError(RfsgPlaybackNativeMethods.DownloadUserWaveformComplexF32(rfsgSession, waveformName, t0, dt, waveformData, sampleCount, burstPresent));
            }
            else
            {
                throw RfsgPlaybackExceptionBuilder.InvalidWaveformTypeException();
            }
        }

        internal static int StoreWaveformSignalBandwidth(IntPtr rfsgSession, string waveformName, double signalBandwidth)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformSignalBandwidth(rfsgSession, waveformName, signalBandwidth));
        }

        /// <summary>
        /// The LO offset mode is passed as a raw int, and RetrieveWaveformLOOffsetMode below
        /// returns it the same way with no enum conversion.
        /// </summary>
        internal static int StoreWaveformLOOffsetMode(IntPtr rfsgSession, string waveformName, int value)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformLOOffsetMode(rfsgSession, waveformName, value));
        }

        internal static int RetrieveWaveformSignalBandwidth(IntPtr rfsgSession, string waveformName, out double signalBandwidth)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformSignalBandwidth(rfsgSession, waveformName, out signalBandwidth));
        }

        internal static int RetrieveWaveformLOOffsetMode(IntPtr rfsgSession, string waveformName, out int value)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformLOOffsetMode(rfsgSession, waveformName, out value));
        }

        internal static int ReadSignalBandwidthFromFile(string filePath, int waveformIndex, out double signalBandwidth)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadSignalBandwidthFromFile(filePath, waveformIndex, out signalBandwidth));
        }

        internal static int StoreWaveformPapr(IntPtr rfsgSession, string waveformName, double papr)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformPapr(rfsgSession, waveformName, papr));
        }

        internal static int StoreWaveformRuntimeScaling(IntPtr rfsgSession, string waveformName, double runtimeScaling)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformRuntimeScaling(rfsgSession, waveformName, runtimeScaling));
        }

        internal static int RetrieveWaveformPapr(IntPtr rfsgSession, string waveformName, out double papr)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformPapr(rfsgSession, waveformName, out papr));
        }

        internal static int RetrieveWaveformRuntimeScaling(IntPtr rfsgSession, string waveformName, out double runtimeScaling)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformRuntimeScaling(rfsgSession, waveformName, out runtimeScaling));
        }

        internal static int ReadPaprFromFile(string filePath, int waveformIndex, out double papr)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadPaprFromFile(filePath, waveformIndex, out papr));
        }

        internal static int ReadRuntimeScalingFromFile(string filePath, int waveformIndex, out double runtimeScaling)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadRuntimeScalingFromFile(filePath, waveformIndex, out runtimeScaling));
        }

        /// <summary>
        /// Waveform size is stored and read back as an int, and it can also be read from a file by
        /// waveform index.
        /// </summary>
        internal static int StoreWaveformSize(IntPtr rfsgSession, string waveformName, int waveformSize)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreWaveformSize(rfsgSession, waveformName, waveformSize));
        }

        internal static int RetrieveWaveformSize(IntPtr rfsgSession, string waveformName, out int waveformSize)
        {
            return TestForError(RfsgPlaybackNativeMethods.RetrieveWaveformSize(rfsgSession, waveformName, out waveformSize));
        }

        internal static int ReadWaveformSizeFromFile(string filePath, int waveformIndex, out int waveformSize)
        {
            return TestForError(RfsgPlaybackNativeMethods.ReadWaveformSizeFromFile(filePath, waveformIndex, out waveformSize));
        }

        /// <summary>
        /// The enum is sent to the native library as its underlying int value.
        /// </summary>
        internal static int StoreAutomaticSGSASharedLO(IntPtr rfsgSession, string channelName, RfsgPlaybackAutomaticSGSASharedLO automaticSGSASharedLO)
        {
            return TestForError(RfsgPlaybackNativeMethods.StoreAutomaticSGSASharedLO(rfsgSession, channelName, (int)automaticSGSASharedLO));
        }

        internal static int RetrieveAutomaticSGSASharedLO(IntPtr rfsgSession, string channelName, out RfsgPlaybackAutomaticSGSASharedLO automaticSGSASharedLO)
        {
            int setting;
            int statusCode = TestForError(RfsgPlaybackNativeMethods.RetrieveAutomaticSGSASharedLO(rfsgSession, channelName, out setting));
            // The int from the native call is cast back to the enum as is, so a value with no
            // named member still yields an enum value.
            automaticSGSASharedLO = (RfsgPlaybackAutomaticSGSASharedLO)setting;
            return statusCode;
        }
    }
    #endregion

    
}
