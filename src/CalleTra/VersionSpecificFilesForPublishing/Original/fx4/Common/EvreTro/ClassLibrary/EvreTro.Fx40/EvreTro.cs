using System;
using NationalInstruments.ModularInstruments.EvreTro.Internal;

namespace NationalInstruments.ModularInstruments.EvreTro
{
    /// <summary>
    /// Static front end for the playback calls. Each public method checks its reference arguments
    /// and then hands the call to RfsgPlaybackImpl. It returns that call's int status code as it
    /// is, with no translation or extra handling here. Session handles and value-type arguments are
    /// passed through without any check.
    /// </summary>
    public static class EvreTro
    {
        /// <summary>Reads waveform data, sample rate, peak power adjustment factor, and RF blanking marker locations, if any exists, from the specified waveform file and configures the RFSG session with the read attributes</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="rfsgWaveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadAndDownloadWaveformFromFile(nint rfsgSession, string filePath, string rfsgWaveformName)
        {
            // Only the two strings are checked. The session handle is not checked, so a zero or
            // stale handle reaches RfsgPlaybackImpl as given.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The string literal is the parameter's own name. Keep it matching if the parameter is
            // renamed, so the reported name stays right.
            RfsgPlaybackParameterCheck.ValidateNotNull(rfsgWaveformName, "rfsgWaveformName");
            // The status code comes back to the caller unchanged. A warning and an error both come
            // back only through this int.
            return RfsgPlaybackImpl.ReadAndDownloadWaveformFromFile(rfsgSession, filePath, rfsgWaveformName);
        }

        /// <summary>Reads waveform data, sample rate, peak power adjustment factor, and RF blanking marker locations, if any exists, from the specified waveform file and configures the RFSG session with the read attributes. One of the waveform from the waveform file contain multiple sub waveforms then this method will be used.</summary>
        /// <param name="rfsgSessions">Specifies the instrument handles that you obtain from the niRFSG_InitWithOptions function. The array of handles identifies all the involved RF sessions.</param>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="rfsgWaveformName">Specifies the waveform name used to store the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadAndDownloadWaveformsFromFile(nint[] rfsgSessions, string filePath, string rfsgWaveformName)
        {
            // The array itself is checked, but its length and elements are not. An empty array, or
            // one holding zero handles, is forwarded as it is.
            RfsgPlaybackParameterCheck.ValidateNotNull(rfsgSessions, "rfsgSessions");
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The waveform name is checked last, after the session array and the file path.
            RfsgPlaybackParameterCheck.ValidateNotNull(rfsgWaveformName, "rfsgWaveformName");
            // The whole session array goes to RfsgPlaybackImpl in one call, so the order of
            // handles the caller supplies is the order the implementation sees.
            return RfsgPlaybackImpl.ReadAndDownloadWaveformsFromFile(rfsgSessions, filePath, rfsgWaveformName);
        }

        /// <summary>
        /// Private generic helper. The public overloads below only instantiate it with
        /// ComplexSingle or ComplexDouble, so no other sample type reaches RfsgPlaybackImpl through
        /// this class.
        /// </summary>
        private static int ReadWaveformFromFileComplex<T>(string filePath, ref ComplexWaveform<T> outputWaveform)
        {
            // Only the path is checked. The waveform is passed by ref and is not checked for null,
            // so the implementation receives the caller's variable and can replace the object it
            // refers to.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // Whatever object the implementation leaves in outputWaveform is what the caller sees
            // after the call returns.
            return RfsgPlaybackImpl.ReadWaveformFromFileComplex(filePath, ref outputWaveform);
        }

        /// <summary>Reads waveform data and waveform size from the specified waveform files</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="outputWaveform">Returns the waveform data. Ensure that the array has at least the number of elements specified in the waveformSize parameter.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformFromFileComplex(string filePath, ref ComplexWaveform<ComplexSingle> outputWaveform)
        {
            // Single-precision overload. It exists only to fix T as ComplexSingle for the private
            // helper.
            return ReadWaveformFromFileComplex<ComplexSingle>(filePath, ref outputWaveform);
        }

        /// <summary>Reads waveform data and waveform size from the specified waveform files</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="outputWaveform">Returns the waveform data. Ensure that the array has at least the number of elements specified in the waveformSize parameter.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformFromFileComplex(string filePath, ref ComplexWaveform<ComplexDouble> outputWaveform)
        {
            // Double-precision overload. It exists only to fix T as ComplexDouble for the private
            // helper.
            return ReadWaveformFromFileComplex<ComplexDouble>(filePath, ref outputWaveform);
        }

        /// <summary>
        /// Private generic helper for reading several waveforms at once. It is reached only through
        /// the ComplexSingle and ComplexDouble overloads below.
        /// </summary>
        private static int ReadWaveformsFromFileComplex<T>(string filePath, int numberOfWaveforms, ref ComplexWaveform<T>[] outputWaveforms)
        {
            // numberOfWaveforms is not range-checked here. Zero, negative or oversized counts
            // reach RfsgPlaybackImpl unchanged.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The array is passed by ref and is not checked for null. The implementation can hand
            // back a different array, for example one sized to numberOfWaveforms, in place of the
            // caller's.
            return RfsgPlaybackImpl.ReadWaveformsFromFileComplex(filePath, numberOfWaveforms, ref outputWaveforms);
        }

        /// <summary>Reads waveform data and waveform size from the specified waveform files</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="numberOfWaveforms">Specifies the number of waveforms whose data reads from the file.</param>
        /// <param name="outputWaveforms">Returns the waveform data. It is an array of complex waveforms with each waveform consisting of an array of real and an array of imaginary samples.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformsFromFileComplex(string filePath, int numberOfWaveforms, ref ComplexWaveform<ComplexSingle>[] outputWaveforms)
        {
            // Fixes T as ComplexSingle for the private multi-waveform helper.
            return ReadWaveformsFromFileComplex<ComplexSingle>(filePath, numberOfWaveforms, ref outputWaveforms);
        }

        /// <summary>Reads waveform data and waveform size from the specified waveform files</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="numberOfWaveforms">Specifies the number of waveforms whose data reads from the file.</param>
        /// <param name="outputWaveforms">Returns the waveform data. It is an array of complex waveforms with each waveform consisting of an array of real and an array of imaginary samples.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformsFromFileComplex(string filePath, int numberOfWaveforms, ref ComplexWaveform<ComplexDouble>[] outputWaveforms)
        {
            // Fixes T as ComplexDouble for the private multi-waveform helper.
            return ReadWaveformsFromFileComplex<ComplexDouble>(filePath, numberOfWaveforms, ref outputWaveforms);
        }

        /// <summary>Removes a waveform from the onboard memory of the RFSG device.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name to clear from the memory of the RFSG device.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ClearWaveform(nint rfsgSession, string waveformName)
        {
            // Only the name is checked. An empty name or one that was never downloaded is
            // forwarded, and any outcome is reported through the returned status.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            return RfsgPlaybackImpl.ClearWaveform(rfsgSession, waveformName);
        }

        /// <summary>Removes all waveforms from the onboard memory of the RFSG device.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ClearAllWaveforms(nint rfsgSession)
        {
            // No argument checks at all. The session handle is the only input and goes through as
            // given.
            return RfsgPlaybackImpl.ClearAllWaveforms(rfsgSession);
        }

        /// <summary>Stores a waveform sample rate in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. The RFSG device can access this value at a later time, such as in the Tx Stream Prestaged Event.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="sampleRate">Specifies the sample rate to store with the given waveform name. Refer to the NI-RFSG API help file for driver-specific information on how sample rate can impact analog output waveform generation and NI RF vector signal generator (VSG) functionality.   Units: S/s</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformSampleRate(nint rfsgSession, string waveformName, double sampleRate)
        {
            // Only the name is checked. The sample rate is not range-checked, so zero, negative or
            // NaN values are stored as given.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The value is written against the waveform name, so a later
            // RetrieveWaveformSampleRate must use the same name to read it back.
            return RfsgPlaybackImpl.StoreWaveformSampleRate(rfsgSession, waveformName, sampleRate);
        }

        /// <summary>Stores a waveform peak power adjustment factor in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This factor is defined as the ratio of the peak power of the waveform play by  the peak frequency deviation specified at the niRFSG_ConfigureFrequencyModulation function. The RFSG device can access this value at a later time, such as in the Tx Stream Prestaged Event.</summary>
        /// <deprecated>This VI is deperecated. The RFSG device will no longer use this peak power adjustment factor stored in DataStore at configuration time. The device refetches that every time the user calls the RFSG Modulate function.</deprecated>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform.</param>
        /// <param name="peakPowerAdjustment">Specifies the peak power ratio to store with the waveform data:   |yi|^2   max( ------   )            Ts * Sum( |yi|^2 )  Where yi_vector is the sequence of complex RFSG waveform data given during waveform download, and Ts is the waveform loop time.    Units: dB</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int StoreWaveformPeakPowerAdjustment(nint rfsgSession, string waveformName, double peakPowerAdjustment)
        {
            // Marked Obsolete with no message and without the error flag, so existing callers
            // still build and the call still forwards as before.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The factor is forwarded in the units the caller gives. No conversion or range check
            // is done here.
            return RfsgPlaybackImpl.StoreWaveformPeakPowerAdjustment(rfsgSession, waveformName, peakPowerAdjustment);
        }

        /// <summary>Stores waveform RF blanking marker locations in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. The RFSG device can access these values at a later time, such as in the Tx Stream Prestaged Event.</summary>
        /// <deprecated>This VI is deperecated. The RFSG device will no longer use the burst start and burst stop locations stored in DataStore at configuration time. The device refetches that every time the user calls the RFSG Modulate function.</deprecated>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="markerLocations">Specifies the RF marker locations to store with the waveform. This array contains as many elements as the number of RF blanking marker pulses stored with the waveform.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int StoreWaveformRFBlankingMarkerLocations(nint rfsgSession, string waveformName, int[] markerLocations)
        {
            // Obsolete like the other marker-location calls. The name is checked first, then the
            // array.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // Only null is rejected. An empty marker array passes and is forwarded as it is.
            RfsgPlaybackParameterCheck.ValidateNotNull(markerLocations, "markerLocations");
            return RfsgPlaybackImpl.StoreWaveformRFBlankingMarkerLocations(rfsgSession, waveformName, markerLocations);
        }

        /// <summary>Stores waveform burst start locations in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. The RFSG device can access these values at a later time, such as in the Tx Stream Prestaged Event.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="burstStartLocations">Specifies the burst/packet start locations to store with the waveform. This array contains as many elements as the number of waveform bursts/packets stored with the waveform.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformBurstStartLocations(nint rfsgSession, string waveformName, int[] burstStartLocations)
        {
            // Start and stop locations are stored by separate calls. Nothing here pairs them or
            // checks that both arrays have the same length.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // An empty start-location array is not rejected here.
            RfsgPlaybackParameterCheck.ValidateNotNull(burstStartLocations, "burstStartLocations");
            // The array is forwarded as given. Its values are not sorted, de-duplicated or
            // range-checked in this layer.
            return RfsgPlaybackImpl.StoreWaveformBurstStartLocations(rfsgSession, waveformName, burstStartLocations);
        }

        /// <summary>Stores waveform burst stop locations in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. The RFSG device can access these values at a later time, such as in the Tx Stream Prestaged Event.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="burstStopLocations">Specifies the burst/packet stop locations to store with the waveform. This array contains as many elements as the number of waveform bursts/packets stored with the waveform.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformBurstStopLocations(nint rfsgSession, string waveformName, int[] burstStopLocations)
        {
            // Counterpart of StoreWaveformBurstStartLocations. Keeping the stop list consistent
            // with the start list is left to the caller.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // An empty stop-location array is not rejected here.
            RfsgPlaybackParameterCheck.ValidateNotNull(burstStopLocations, "burstStopLocations");
            // The array is forwarded as given. Its values are not sorted, de-duplicated or
            // range-checked in this layer.
            return RfsgPlaybackImpl.StoreWaveformBurstStopLocations(rfsgSession, waveformName, burstStopLocations);
        }

        /// <summary>Retrieves a waveform sample rate from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.sampleRate.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="sampleRate">Returns the sample rate stored in DataStore with the given waveform name.   Units: S/s</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformSampleRate(nint rfsgSession, string waveformName, out double sampleRate)
        {
            // Only the name is checked. If the implementation reports an error, the out value is
            // whatever it assigned.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The out parameter is always assigned once this call returns normally, as the
            // language requires of the callee.
            return RfsgPlaybackImpl.RetrieveWaveformSampleRate(rfsgSession, waveformName, out sampleRate);
        }

        /// <summary>Retrieves the waveform peak power adjustment factor from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.powerAdjustment.</summary>
        /// <deprecated>This VI is deperecated. The RFSG device no longer uses this method anywhere. This method can be used to read the power adjustment factor written by the write version.</deprecated>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform.</param>
        /// <param name="peakPowerAdjustment">Returns the waveform peak power adjustment factor stored in DataStore with the given waveform name.   Units: dB</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int RetrieveWaveformPeakPowerAdjustment(nint rfsgSession, string waveformName, out double peakPowerAdjustment)
        {
            // Obsolete reader, kept so values written by the obsolete store call can still be read
            // back.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The value read here is whatever the obsolete store call put against the same
            // waveform name.
            return RfsgPlaybackImpl.RetrieveWaveformPeakPowerAdjustment(rfsgSession, waveformName, out peakPowerAdjustment);
        }

        /// <summary>Retrieves the waveform RF blanking marker locations from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore</summary>
        /// <deprecated>This VI is deperecated. The RFSG device no longer uses this method anywhere. This method can be used to read the RF blanking marker locations written by the write version.</deprecated>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="markerLocations">Returns the RF marker locations stored in DataStore with the given waveform name. This array contains as many elements as the number of RF blanking marker pulses stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int RetrieveWaveformRFBlankingMarkerLocations(nint rfsgSession, string waveformName, ref int[] markerLocations)
        {
            // The caller's array is passed by ref and is not checked for null. The implementation
            // may replace it with an array sized to the stored marker count.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // On return the caller should read the length of the array it got back, not the one it
            // passed in.
            return RfsgPlaybackImpl.RetrieveWaveformRFBlankingMarkerLocations(rfsgSession, waveformName, ref markerLocations);
        }

        /// <summary>Retrieves the burst start locations from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="burstStartLocations">Returns the burst/packet start locations stored in DataStore with the given waveform name. This array contains as many elements as the number of burst/packet start times stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformBurstStartLocations(nint rfsgSession, string waveformName, ref int[] burstStartLocations)
        {
            // The caller's array is passed by ref and is not checked for null. The implementation
            // may hand back a different array, for example one sized to the stored count.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // On return the caller should read the length of the array it got back, not the one it
            // passed in.
            return RfsgPlaybackImpl.RetrieveWaveformBurstStartLocations(rfsgSession, waveformName, ref burstStartLocations);
        }

        /// <summary>Retrieves the burst/packet stop locations from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform.</param>
        /// <param name="burstStopLocations">Returns the burst/packet stop locations stored in DataStore with the given waveform name. This array contains as many elements as the number of burst/packet stop times stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformBurstStopLocations(nint rfsgSession, string waveformName, ref int[] burstStopLocations)
        {
            // Same by-ref contract as the start-location reader. The returned array may differ
            // from the one passed in.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // Start and stop lists are read by separate calls, so nothing here guarantees they
            // come from the same store operation.
            return RfsgPlaybackImpl.RetrieveWaveformBurstStopLocations(rfsgSession, waveformName, ref burstStopLocations);
        }

        /// <summary>Stores the specified script into the DataStore. The specified script will override the script in the waveform file</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="scriptText">Specifies the script that should override the script in the waveform file.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int SetScriptToGenerateSingleRfsg(nint rfsgSession, string scriptText)
        {
            // Only null is rejected. An empty script string is forwarded, and any problem with it
            // is reported through the status code.
            RfsgPlaybackParameterCheck.ValidateNotNull(scriptText, "scriptText");
            // The session handle is not checked. The script is stored against this one session
            // only.
            return RfsgPlaybackImpl.SetScriptToGenerateSingleRfsg(rfsgSession, scriptText);
        }

        /// <summary>Stores the specified script into the DataStore. The specified script will override the script in the waveform file. This is used for read and download the waveform file the contains multiple sub waveform.</summary>
        /// <param name="rfsgSessions">Specifies the instrument handles that you obtain from the niRFSG_InitWithOptions function.</param>
        /// <param name="scriptText">Specifies the script that should override the script in the waveform file.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int SetScriptToGenerateMultipleRfsg(nint[] rfsgSessions, string scriptText)
        {
            // The array is checked for null, but its length and elements are not. The same script
            // goes to every handle in the array in a single forwarded call.
            RfsgPlaybackParameterCheck.ValidateNotNull(rfsgSessions, "rfsgSessions");
            // The script string is checked after the session array.
            RfsgPlaybackParameterCheck.ValidateNotNull(scriptText, "scriptText");
            // The session array and script are forwarded together. Any per-session failure is left
            // to RfsgPlaybackImpl to report through the single returned status.
            return RfsgPlaybackImpl.SetScriptToGenerateMultipleRfsg(rfsgSessions, scriptText);
        }

        /// <summary>Reads waveform peak power adjustment factor from the specified waveform file</summary>
        /// <deprecated>This VI is deperecated. This values written to the file by the RFSG Play program is not useful any more. The RFSG device does not use this value. You should use niRFSG_Modulate method instead to do power adjustment for peak frequency deviation.</deprecated>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="peakPowerAdjustment">Returns the waveform peak power adjustment factor read from the file with the given waveform name.   Units: dB</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int ReadPeakPowerAdjustmentFromFile(string filePath, int waveformIndex, out double peakPowerAdjustment)
        {
            // waveformIndex is not range-checked here. A negative or past-the-end index reaches
            // RfsgPlaybackImpl unchanged.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // Obsolete file reader. The out value is whatever the implementation assigns,
            // including when the status is an error.
            return RfsgPlaybackImpl.ReadPeakPowerAdjustmentFromFile(filePath, waveformIndex, out peakPowerAdjustment);
        }

        /// <summary>Reads waveform sample rate from the specified waveform file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="sampleRate">Returns the waveform sample rate read from the file with the given waveform index.   Units: S/s</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadSampleRateFromFile(string filePath, int waveformIndex, out double sampleRate)
        {
            // waveformIndex is passed through unchecked. Any range check or error for it happens
            // in RfsgPlaybackImpl.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The rate is returned in S/s as read. No unit conversion is done here.
            return RfsgPlaybackImpl.ReadSampleRateFromFile(filePath, waveformIndex, out sampleRate);
        }

        /// <summary>Reads the RF marker locations of the given waveform from the file</summary>
        /// <deprecated>This VIis deperecated. This values written to the file by the RFSG Play program is not used by the RFSG device at download time any more. The user will have the capability to write burst information into the waveform file directly at a later release.</deprecated>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="markerLocations">Returns the RF marker locations stored in the file with the given waveform name. This array contains as many elements as the number of RF blanking marker pulses stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        [System.Obsolete]
        public static int ReadRFBlankingMarkerLocationsFromFile(string filePath, int waveformIndex, ref int[] markerLocations)
        {
            // Obsolete file reader. The marker array is passed by ref and is not checked for null.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The implementation may replace the caller's array. Read the result from the returned
            // reference.
            return RfsgPlaybackImpl.ReadRFBlankingMarkerLocationsFromFile(filePath, waveformIndex, ref markerLocations);
        }

        /// <summary>Reads the burst start locations of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="burstStartLocations">Returns the burst/packet start locations stored in the file with the given waveform name. This array contains as many elements as the number of burst/packet start times stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadBurstStartLocationsFromFile(string filePath, int waveformIndex, ref int[] burstStartLocations)
        {
            // waveformIndex and the by-ref array are both passed through unchecked.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The array the caller sees after the call is whatever the implementation left in
            // burstStartLocations.
            return RfsgPlaybackImpl.ReadBurstStartLocationsFromFile(filePath, waveformIndex, ref burstStartLocations);
        }

        /// <summary>Reads the burst top locations of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="burstStopLocations">Returns the burst/packet stop locations stored in the file with the given waveform name. This array contains as many elements as the number of burst/packet stop times stored with the waveform.   Use the waveformSize returned by this VI with the niRFSG_GetArbWaveformCapabilities function to set the maximum index value of the array.   Units: S</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadBurstStopLocationsFromFile(string filePath, int waveformIndex, ref int[] burstStopLocations)
        {
            // waveformIndex and the by-ref array are both passed through unchecked.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The array the caller sees after the call is whatever the implementation left in
            // burstStopLocations.
            return RfsgPlaybackImpl.ReadBurstStopLocationsFromFile(filePath, waveformIndex, ref burstStopLocations);
        }

        /// <summary>This function is to be deprecated. It is no longer used by the RFSG driver at all.</summary>
        /// <deprecated>As described</deprecated>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int GetError(out int errorCode, out string errorDescription)
        {
            // Hidden from editor completion by EditorBrowsableState.Never but still public and
            // callable. There are no inputs to check, and both out values come straight from
            // RfsgPlaybackImpl.
            return RfsgPlaybackImpl.GetError(out errorCode, out errorDescription);
        }

        /// <summary>Stores waveform RF blanking marker source in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore.  This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.rfBlankingMarkerSource</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="markerSource">Specifies the RF marker source to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformRFBlankingMarkerSource(nint rfsgSession, string waveformName, string markerSource)
        {
            // The name is checked first, then the marker source string. An empty source string is
            // not rejected.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // Only null is rejected for the marker source. Its content is forwarded without any
            // check.
            RfsgPlaybackParameterCheck.ValidateNotNull(markerSource, "markerSource");
            // Both strings are forwarded as given.
            return RfsgPlaybackImpl.StoreWaveformRFBlankingMarkerSource(rfsgSession, waveformName, markerSource);
        }

        /// <summary>Stores waveform RF blanking enable in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore.  This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.rfBlankingEnabled.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="rfBlankingEnabled">Specifies the RF blanking enabled value to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformRFBlankingEnabled(nint rfsgSession, string waveformName, bool rfBlankingEnabled)
        {
            // Only the name is checked. The bool is stored as given.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The flag is stored against the waveform name, so reading it back needs the same
            // name.
            return RfsgPlaybackImpl.StoreWaveformRFBlankingEnabled(rfsgSession, waveformName, rfBlankingEnabled);
        }

        /// <summary>Retrieves the waveform RF blanking marker source from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.rfBlankingMarkerSource</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="markerSource">Returns the RF marker source stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformRFBlankingMarkerSource(nint rfsgSession, string waveformName, out string markerSource)
        {
            // Only the name is checked. The out string is whatever the implementation assigns,
            // which may be null or empty.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The out string is passed straight through, with no substitution for a missing value.
            return RfsgPlaybackImpl.RetrieveWaveformRFBlankingMarkerSource(rfsgSession, waveformName, out markerSource);
        }

        /// <summary>Retrieves the waveform RF blanking enable from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.rfBlankingEnabled.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="rfBlankingEnabled">Returns the RF blanking enabled value stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformRFBlankingEnabled(nint rfsgSession, string waveformName, out bool rfBlankingEnabled)
        {
            // Only the name is checked. The out bool is whatever the implementation assigns,
            // including when the status is an error.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The value is returned as the implementation wrote it.
            return RfsgPlaybackImpl.RetrieveWaveformRFBlankingEnabled(rfsgSession, waveformName, out rfBlankingEnabled);
        }

        /// <summary>Reads the RF marker source of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="markerSource">Returns the RF marker source stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadRFBlankingMarkerSourceFromFile(string filePath, int waveformIndex, out string markerSource)
        {
            // waveformIndex is not range-checked. The out string is returned as the implementation
            // writes it.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // No null or empty substitution is done on the returned marker source.
            return RfsgPlaybackImpl.ReadRFBlankingMarkerSourceFromFile(filePath, waveformIndex, out markerSource);
        }

        /// <summary>Reads the RF blanking enable of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="rfBlankingEnabled">Returns the RF blanking enabled value stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadRFBlankingEnabledFromFile(string filePath, int waveformIndex, out bool rfBlankingEnabled)
        {
            // waveformIndex is not range-checked. The out bool is returned as the implementation
            // writes it.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The flag is returned as read from the file, with no default applied here.
            return RfsgPlaybackImpl.ReadRFBlankingEnabledFromFile(filePath, waveformIndex, out rfBlankingEnabled);
        }

        /// <summary>
        /// Private generic helper. It is reached only through the ComplexSingle and ComplexDouble
        /// overloads, so T is always one of those two.
        /// </summary>
        private static int DownloadUserWaveform<T>(nint rfsgSession, string waveformName, ComplexWaveform<T> waveform, bool burstPresent)
        {
            // The name is checked before the waveform.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // Only the waveform reference is checked. Its sample count and contents are not
            // inspected here, so an empty waveform is forwarded.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveform, "waveform");
            // The waveform is passed by value, not ref, so the caller's variable keeps referring
            // to the same object after the call.
            return RfsgPlaybackImpl.DownloadUserWaveform(rfsgSession, waveformName, waveform, burstPresent);
        }

        /// <summary>Downloads the user supplied waveform data to the driver</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="waveform">Specifies the array of I/Q data to download to the device. The device scales the data automatically.</param>
        /// <param name="burstPresent">Indicates whether the downloaded data contains burst information.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int DownloadUserWaveform(nint rfsgSession, string waveformName, ComplexWaveform<ComplexSingle> waveform, bool burstPresent)
        {
            // Fixes T as ComplexSingle for the private download helper.
            return DownloadUserWaveform<ComplexSingle>(rfsgSession, waveformName, waveform, burstPresent);
        }

        /// <summary>Downloads the user supplied waveform data to the driver</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="waveform">Specifies the array of I/Q data to download to the device. The device scales the data automatically.</param>
        /// <param name="burstPresent">Indicates whether the downloaded data contains burst information.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int DownloadUserWaveform(nint rfsgSession, string waveformName, ComplexWaveform<ComplexDouble> waveform, bool burstPresent)
        {
            // Fixes T as ComplexDouble for the private download helper.
            return DownloadUserWaveform<ComplexDouble>(rfsgSession, waveformName, waveform, burstPresent);
        }

        /// <summary>Retrieves the names of all downloaded waveform.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformNames">array of waveform name string all waveforms downloaded using NI-RFSG or NI-RFSG Playback.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveDownloadedWaveformNames(nint rfsgSession, out string[] waveformNames)
        {
            // No argument checks. The out array is whatever the implementation assigns, which may
            // be empty when nothing has been downloaded.
            return RfsgPlaybackImpl.RetrieveDownloadedWaveformNames(rfsgSession, out waveformNames);
        }

        /// <summary>Stores waveform bandwidth (in hertz) in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore.  This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.signalBandwidth.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="signalBandwidth">Specifies the signal bandwidth value to store with the waveform. This value is not available in all versions of the waveform file format.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformSignalBandwidth(nint rfsgSession, string waveformName, double signalBandwidth)
        {
            // Only the name is checked. NaN is accepted and stored as given, which matches the NaN
            // that RetrieveWaveformSignalBandwidth documents for a missing value.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The bandwidth is forwarded in hertz as given. No conversion or range check is done
            // here.
            return RfsgPlaybackImpl.StoreWaveformSignalBandwidth(rfsgSession, waveformName, signalBandwidth);
        }

        /// <summary>Stores waveform LO offset mode in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore.  This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.LOOffsetMode.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="value">Specifies the LO offset mode to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformLOOffsetMode(nint rfsgSession, string waveformName, EvreTroLOOffsetMode value)
        {
            // Only the name is checked. The enum itself is not validated.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The enum is converted to its underlying int before forwarding. Any int held in the
            // enum passes, including values outside the declared members.
            return RfsgPlaybackImpl.StoreWaveformLOOffsetMode(rfsgSession, waveformName, (int)value);
        }

        /// <summary>Retrieves the waveform signal bandwidth (in hertz) from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.signalBandwidth.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="signalBandwidth">Returns the signal bandwidth value stored in DataStore with the given waveform name. This value is not available in all versions of the waveform file format. If this value is not available, the returned value is NaN.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformSignalBandwidth(nint rfsgSession, string waveformName, out double signalBandwidth)
        {
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            return RfsgPlaybackImpl.RetrieveWaveformSignalBandwidth(rfsgSession, waveformName, out signalBandwidth);
        }

        /// <summary>Retrieves the waveform LO offset mode from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.LOOffsetMode.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="value">Returns the LO offset mode value stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformLOOffsetMode(nint rfsgSession, string waveformName, out EvreTroLOOffsetMode value)
        {
            // Only the name is checked before the read.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // Local int that receives the implementation's value before it is converted to the
            // enum.
            int __value = 0;
            // The implementation returns the mode as a plain int. That is why it is read into a
            // local first.
            int __pInvokeResult = RfsgPlaybackImpl.RetrieveWaveformLOOffsetMode(rfsgSession, waveformName, out __value);
            // The C# cast does not check that the int matches a declared EvreTroLOOffsetMode
            // member, so an unknown stored value comes back as an undeclared enum value. The cast
            // also runs whatever the status says, so after an error the caller gets whatever int
            // the implementation wrote.
            value = (EvreTroLOOffsetMode)__value;
            // The status comes back unchanged after the conversion.
            return __pInvokeResult;
        }

        /// <summary>Reads the signal bandwidth (in Hertz) of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="signalBandwidth">Returns the signal bandwidth value stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadSignalBandwidthFromFile(string filePath, int waveformIndex, out double signalBandwidth)
        {
            // waveformIndex is not range-checked. The out value is returned as read, and may be
            // NaN for file formats that do not hold a bandwidth.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // No substitution is made for a missing bandwidth here.
            return RfsgPlaybackImpl.ReadSignalBandwidthFromFile(filePath, waveformIndex, out signalBandwidth);
        }

        /// <summary>Stores waveform PAPR in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.PAPR.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="papr">Specifies the PAPR value to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformPapr(nint rfsgSession, string waveformName, double papr)
        {
            // Only the name is checked. The PAPR value is stored as given, with no unit conversion
            // or range check.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The value is stored against the waveform name, so RetrieveWaveformPapr needs the
            // same name.
            return RfsgPlaybackImpl.StoreWaveformPapr(rfsgSession, waveformName, papr);
        }

        /// <summary>Stores waveform runtime scaling in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Support's DataStore. This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.runtimeScaling.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="runtimeScaling">Specifies the runtime scaling value to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformRuntimeScaling(nint rfsgSession, string waveformName, double runtimeScaling)
        {
            // Only the name is checked. The runtime scaling value, including NaN or negatives, is
            // stored as given.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The value is stored against the waveform name, so RetrieveWaveformRuntimeScaling
            // needs the same name.
            return RfsgPlaybackImpl.StoreWaveformRuntimeScaling(rfsgSession, waveformName, runtimeScaling);
        }

        /// <summary>Retrieves the waveform PAPR from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.PAPR.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="papr">Returns the PAPR value stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformPapr(nint rfsgSession, string waveformName, out double papr)
        {
            // Only the name is checked. The out value comes straight from the implementation.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // No default or conversion is applied to the returned PAPR.
            return RfsgPlaybackImpl.RetrieveWaveformPapr(rfsgSession, waveformName, out papr);
        }

        /// <summary>Retrieves the waveform runtime scaling from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.runtimeScaling.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="runtimeScaling">Returns the runtime scaling value stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformRuntimeScaling(nint rfsgSession, string waveformName, out double runtimeScaling)
        {
            // Only the name is checked. The out value comes straight from the implementation.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // No default or conversion is applied to the returned scaling value.
            return RfsgPlaybackImpl.RetrieveWaveformRuntimeScaling(rfsgSession, waveformName, out runtimeScaling);
        }

        /// <summary>Reads the PAPR of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="papr">Returns the PAPR value stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadPaprFromFile(string filePath, int waveformIndex, out double papr)
        {
            // waveformIndex is not range-checked here.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The PAPR is returned as read from the file, with no conversion.
            return RfsgPlaybackImpl.ReadPaprFromFile(filePath, waveformIndex, out papr);
        }

        /// <summary>Reads the runtime scaling of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="runtimeScaling">Returns the runtime scaling value stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadRuntimeScalingFromFile(string filePath, int waveformIndex, out double runtimeScaling)
        {
            // waveformIndex is not range-checked here.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The scaling value is returned as read from the file, with no conversion.
            return RfsgPlaybackImpl.ReadRuntimeScalingFromFile(filePath, waveformIndex, out runtimeScaling);
        }

        /// <summary>Stores the waveform size in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you wrote the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device write.waveformSize.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="waveformSize">Specifies the waveform size to store with the waveform.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreWaveformSize(nint rfsgSession, string waveformName, int waveformSize)
        {
            // Only the name is checked. Zero or negative sizes are not rejected here, and nothing
            // ties the stored size to the downloaded data.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // The size is stored against the waveform name, so RetrieveWaveformSize needs the same
            // name.
            return RfsgPlaybackImpl.StoreWaveformSize(rfsgSession, waveformName, waveformSize);
        }

        /// <summary>Retrieves the waveform size from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.waveformSize.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="waveformSize">Returns the waveform size stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformSize(nint rfsgSession, string waveformName, out int waveformSize)
        {
            // Only the name is checked. The out size is whatever the implementation assigns.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // No default or range check is applied to the returned size.
            return RfsgPlaybackImpl.RetrieveWaveformSize(rfsgSession, waveformName, out waveformSize);
        }

        /// <summary>Reads the waveform size of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="waveformSize">Returns the waveform size value stored in the file with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformSizeFromFile(string filePath, int waveformIndex, out int waveformSize)
        {
            // waveformIndex is not range-checked. The out size can be used to prepare the buffer
            // for the by-index waveform reader.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The size is returned as read from the file.
            return RfsgPlaybackImpl.ReadWaveformSizeFromFile(filePath, waveformIndex, out waveformSize);
        }

        /// <summary>
        /// Private generic helper for reading one waveform by index. It is reached only through the
        /// ComplexSingle and ComplexDouble overloads.
        /// </summary>
        private static int ReadWaveformFromFileByIndexComplex<T>(string filePath, int waveformIndex, ref ComplexWaveform<T> outputWaveform)
        {
            // Only the path is checked. waveformIndex is not range-checked, and the by-ref
            // waveform is not checked for null.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The implementation receives the caller's variable by ref and may replace the object
            // it refers to.
            return RfsgPlaybackImpl.ReadWaveformFromFileByIndexComplex(filePath, waveformIndex, ref outputWaveform);
        }

        /// <summary>Reads waveform data of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="outputWaveform">Returns the waveform data. Ensure that the array has at least the number of elements specified in the waveformSize parameter.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformFromFileByIndexComplex(string filePath, int waveformIndex, ref ComplexWaveform<ComplexSingle> outputWaveform)
        {
            // Fixes T as ComplexSingle for the private by-index reader.
            return ReadWaveformFromFileByIndexComplex<ComplexSingle>(filePath, waveformIndex, ref outputWaveform);
        }

        /// <summary>Reads waveform data of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformIndex">Specifies the index of the waveform whose data to be read from the file.</param>
        /// <param name="outputWaveform">Returns the waveform data. Ensure that the array has at least the number of elements specified in the waveformSize parameter.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformFromFileByIndexComplex(string filePath, int waveformIndex, ref ComplexWaveform<ComplexDouble> outputWaveform)
        {
            // Fixes T as ComplexDouble for the private by-index reader.
            return ReadWaveformFromFileByIndexComplex<ComplexDouble>(filePath, waveformIndex, ref outputWaveform);
        }

        /// <summary>Retrieves the waveform file version from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.  This value is the same as if you read the value returned for the waveformInfo parameter of the NI-RFSG Waveform virtual device read.waveformFileVersion.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="waveformName">Specifies the waveform name used to store the waveform. If the RFSG session causes the waveform to generate, this is the value that you should pass to the niRFSG_ConfigureArbWaveform function.</param>
        /// <param name="waveformFileVersion">Returns the waveform file version stored in DataStore with the given waveform name.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveWaveformFileVersion(nint rfsgSession, string waveformName, out string waveformFileVersion)
        {
            // Only the name is checked. The version comes back as a string exactly as stored, with
            // no parsing here.
            RfsgPlaybackParameterCheck.ValidateNotNull(waveformName, "waveformName");
            // No default is applied when no version is stored.
            return RfsgPlaybackImpl.RetrieveWaveformFileVersion(rfsgSession, waveformName, out waveformFileVersion);
        }

        /// <summary>Reads the waveform fileVersion of the given waveform from the file</summary>
        /// <param name="filePath">Specifies the path of the waveform file.</param>
        /// <param name="waveformFileVersion">Returns the waveform file version stored in the file.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int ReadWaveformFileVersionFromFile(string filePath, out string waveformFileVersion)
        {
            // Only the path is checked. The version string is returned as read, with no parsing or
            // comparison here.
            RfsgPlaybackParameterCheck.ValidateNotNull(filePath, "filePath");
            // The version applies to the whole file, not to one waveform, so there is no index
            // parameter.
            return RfsgPlaybackImpl.ReadWaveformFileVersionFromFile(filePath, out waveformFileVersion);
        }

        /// <summary>Sets the configured SGSAAutomaticSharedLO attribute in LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="channelName">optional</param>
        /// <param name="automaticSGSASharedLO">Specifies the value to set the SGSAAutomaticSharedLO attribute to.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int StoreAutomaticSGSASharedLO(nint rfsgSession, string channelName, RfsgPlaybackAutomaticSGSASharedLO automaticSGSASharedLO)
        {
            // Nothing is checked here. channelName is documented as optional, so null passes
            // straight through. Unlike the LO offset mode, the enum is forwarded as its own type,
            // not cast to int.
            return RfsgPlaybackImpl.StoreAutomaticSGSASharedLO(rfsgSession, channelName, automaticSGSASharedLO);
        }

        /// <summary>Retrieves the configured SGSAAutomaticSharedLO attribute from the LabVIEW Real-Time and Semiconductor Modular Instruments Driver Supports DataStore.</summary>
        /// <param name="rfsgSession">Specifies the instrument handle that you obtain from the niRFSG_InitWithOptions function. The handle identifies a particular instrument session.</param>
        /// <param name="channelName">optional</param>
        /// <param name="automaticSGSASharedLO">Returns the value the SGSAAutomaticSharedLO attribute was set to.</param>
        /// <returns>Returns an instrument status code that is either a warning, an error code, or the success code. Call EvreTro_GetError to get error information.</returns>
        public static int RetrieveAutomaticSGSASharedLO(nint rfsgSession, string channelName, out RfsgPlaybackAutomaticSGSASharedLO automaticSGSASharedLO)
        {
            // No argument checks. channelName may be null, and the out enum is whatever the
            // implementation assigns.
            return RfsgPlaybackImpl.RetrieveAutomaticSGSASharedLO(rfsgSession, channelName, out automaticSGSASharedLO);
        }
    }
}
