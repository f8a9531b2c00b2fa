/*
 * Exposes a native waveform library to managed code: loading waveform files, downloading waveforms
 * to one or more sessions, and storing, retrieving or reading per-waveform settings. Each native
 * export is declared twice, once as a _32 and once as a _64 import. A wrapper with the plain name
 * picks one of them by the cached Is64BitProcess flag and returns the native int status unchanged.
 * Outputs come back through out parameters, pinned or [Out] arrays, or StringBuilders sized by a
 * first call that passes zero and null. In 64-bit processes the multi-session wrappers narrow each
 * handle to uint, because those imports take uint arrays.
 */
using System;
using System.Security;
using System.Text;
using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.EvreTro.Internal
{
	/// <summary>
	/// The attribute removes the per-call unmanaged-code permission stack walk for every extern in
	/// this class under .NET Framework code access security. Each native entry point is therefore
	/// reached without that check.
	/// </summary>
	[SuppressUnmanagedCodeSecurity()]
	internal static class RfsgPlaybackNativeMethods
	{
		#region Property-Fields

		/// <summary>
		/// Read once when the class is initialized. Every wrapper below branches on it to choose
		/// between the _64 and _32 declarations, and a process cannot change bitness while it runs.
		/// </summary>
		static readonly bool Is64BitProcess = Environment.Is64BitProcess;

		#endregion

		#region Private-DLL-Details

		/// <summary>
		/// Both constants hold the same file name, so the _32/_64 split chooses a managed signature
		/// rather than a different file. Which copy loads depends on the DLL search path, and a
		/// file built for the other bitness fails with BadImageFormatException.
		/// </summary>
		const string NativeDllName32 = "evreTro.dll";
		const string NativeDllName64 = "evreTro.dll";

		/// <summary>
		/// Every import here uses StdCall, which matters in 32-bit x86 processes; x64 has a single
		/// convention and ignores this setting. String parameters use the DllImport default
		/// charset, ANSI.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadAndDownloadWaveformFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadAndDownloadWaveformFromFile_32(nint rfsgSession, string filePath, string rfsgWaveformName);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadAndDownloadWaveformFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadAndDownloadWaveformFromFile_64(nint rfsgSession, string filePath, string rfsgWaveformName);

		/// <summary>
		/// The 32-bit import takes session handles as a native-width nint array, so the wrapper can
		/// pass its IntPtr array through without converting it.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadAndDownloadWaveformsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadAndDownloadWaveformsFromFile_32([In] nint[] rfsgSessions, int numberOfSessions, string filePath, string rfsgWaveformNames);

		/// <summary>
		/// Unlike the 32-bit form, this import takes uint elements, so the wrapper builds a
		/// narrowed copy first. numberOfSessions tells the native side how many elements to read.
		/// </summary>
		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadAndDownloadWaveformsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadAndDownloadWaveformsFromFile_64([In] uint[] rfsgSessions, int numberOfSessions, string filePath, string rfsgWaveformNames);

		/// <summary>
		/// The output buffer is a raw pointer, so no marshaling copy is made. The wrapper pins the
		/// managed array and the native code writes samples straight into it. The buffer's capacity
		/// reaches the native side only through outputWaveformBufferSize.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformFromFileComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileComplexF32_32(string filePath, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexSingle* outputWaveform, out int actualWaveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformFromFileComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileComplexF32_64(string filePath, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexSingle* outputWaveform, out int actualWaveformSize);

		/// <summary>
		/// This is the double-precision twin of the ComplexSingle import above and has the same
		/// pointer and capacity contract. Taking a pointer requires ComplexDouble to be an
		/// unmanaged struct.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformFromFileComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileComplexF64_32(string filePath, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexDouble* outputWaveform, out int actualWaveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformFromFileComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileComplexF64_64(string filePath, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexDouble* outputWaveform, out int actualWaveformSize);

		/// <summary>
		/// t0 and dt are [Out] double arrays; being blittable, they are pinned and written in place
		/// during the call. The sample buffer is a pinned pointer shared by all waveforms, and
		/// actualSizePerWaveform reports the filled length per waveform.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformsFromFileComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformsFromFileComplexF32_32(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, [Out] double[] t0, [Out] double[] dt, [Out] ComplexSingle* outputWaveform, out int actualSizePerWaveform);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformsFromFileComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformsFromFileComplexF32_64(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, [Out] double[] t0, [Out] double[] dt, [Out] ComplexSingle* outputWaveform, out int actualSizePerWaveform);

		/// <summary>
		/// This is the ComplexDouble form of the multi-waveform read and matches the ComplexSingle
		/// import in every other parameter.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformsFromFileComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformsFromFileComplexF64_32(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, [Out] double[] t0, [Out] double[] dt, [Out] ComplexDouble* outputWaveform, out int actualSizePerWaveform);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformsFromFileComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformsFromFileComplexF64_64(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, [Out] double[] t0, [Out] double[] dt, [Out] ComplexDouble* outputWaveform, out int actualSizePerWaveform);

		/// <summary>
		/// This reads one waveform chosen by waveformIndex instead of the default one. Its other
		/// parameters match ReadWaveformFromFileComplexF32.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformFromFileByIndexComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileByIndexComplexF32_32(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexSingle* outputWaveform, out int actualWaveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformFromFileByIndexComplexF32", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileByIndexComplexF32_64(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexSingle* outputWaveform, out int actualWaveformSize);

		/// <summary>
		/// This is the ComplexDouble form of the by-index read.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformFromFileByIndexComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileByIndexComplexF64_32(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexDouble* outputWaveform, out int actualWaveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformFromFileByIndexComplexF64", CallingConvention = CallingConvention.StdCall)]
		unsafe static extern int ReadWaveformFromFileByIndexComplexF64_64(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, [Out] ComplexDouble* outputWaveform, out int actualWaveformSize);

		/// <summary>
		/// Takes a session handle and a waveform name, and returns only a status code.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ClearWaveform", CallingConvention = CallingConvention.StdCall)]
		static extern int ClearWaveform_32(nint rfsgSession, string waveformName);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ClearWaveform", CallingConvention = CallingConvention.StdCall)]
		static extern int ClearWaveform_64(nint rfsgSession, string waveformName);

		/// <summary>
		/// Takes only the session handle, with no waveform name, and returns a status code.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ClearAllWaveforms", CallingConvention = CallingConvention.StdCall)]
		static extern int ClearAllWaveforms_32(nint rfsgSession);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ClearAllWaveforms", CallingConvention = CallingConvention.StdCall)]
		static extern int ClearAllWaveforms_64(nint rfsgSession);

		/// <summary>
		/// The Store imports attach a value to a named waveform on a session. Each one passes the
		/// value by value and returns only a status code.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformSampleRate", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSampleRate_32(nint rfsgSession, string waveformName, double sampleRate);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformSampleRate", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSampleRate_64(nint rfsgSession, string waveformName, double sampleRate);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformPeakPowerAdjustment", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformPeakPowerAdjustment_32(nint rfsgSession, string waveformName, double peakPowerAdjustment);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformPeakPowerAdjustment", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformPeakPowerAdjustment_64(nint rfsgSession, string waveformName, double peakPowerAdjustment);

		/// <summary>
		/// The location array is [In] only: it is pinned for the call and never written back.
		/// numberOfLocations tells the native side how many entries to read.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformRFBlankingMarkerLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingMarkerLocations_32(nint rfsgSession, string waveformName, [In] int[] markerLocations, int numberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformRFBlankingMarkerLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingMarkerLocations_64(nint rfsgSession, string waveformName, [In] int[] markerLocations, int numberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformBurstStartLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformBurstStartLocations_32(nint rfsgSession, string waveformName, [In] int[] burstStartLocations, int numberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformBurstStartLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformBurstStartLocations_64(nint rfsgSession, string waveformName, [In] int[] burstStartLocations, int numberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformBurstStopLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformBurstStopLocations_32(nint rfsgSession, string waveformName, [In] int[] burstStopLocations, int numberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformBurstStopLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformBurstStopLocations_64(nint rfsgSession, string waveformName, [In] int[] burstStopLocations, int numberOfLocations);

		/// <summary>
		/// The waveform size travels as a 32-bit int in both bitness variants.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformSize", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSize_32(nint rfsgSession, string waveformName, int waveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformSize", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSize_64(nint rfsgSession, string waveformName, int waveformSize);

		/// <summary>
		/// The Retrieve imports return the stored value through an out parameter, so the value can
		/// only be read once the status is known.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformSampleRate", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSampleRate_32(nint rfsgSession, string waveformName, out double sampleRate);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformSampleRate", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSampleRate_64(nint rfsgSession, string waveformName, out double sampleRate);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformPeakPowerAdjustment", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformPeakPowerAdjustment_32(nint rfsgSession, string waveformName, out double peakPowerAdjustment);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformPeakPowerAdjustment", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformPeakPowerAdjustment_64(nint rfsgSession, string waveformName, out double peakPowerAdjustment);

		/// <summary>
		/// markerLocationsSize states the capacity of the [Out] array. The native side fills up to
		/// that many entries and reports the count it holds in actualNumberOfLocations.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformRFBlankingMarkerLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingMarkerLocations_32(nint rfsgSession, string waveformName, int markerLocationsSize, [Out] int[] markerLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformRFBlankingMarkerLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingMarkerLocations_64(nint rfsgSession, string waveformName, int markerLocationsSize, [Out] int[] markerLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformBurstStartLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformBurstStartLocations_32(nint rfsgSession, string waveformName, int burstStartLocationsSize, [Out] int[] burstStartLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformBurstStartLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformBurstStartLocations_64(nint rfsgSession, string waveformName, int burstStartLocationsSize, [Out] int[] burstStartLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformBurstStopLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformBurstStopLocations_32(nint rfsgSession, string waveformName, int burstStopLocationsSize, [Out] int[] burstStopLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformBurstStopLocations", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformBurstStopLocations_64(nint rfsgSession, string waveformName, int burstStopLocationsSize, [Out] int[] burstStopLocations, out int actualNumberOfLocations);

		/// <summary>
		/// A StringBuilder marshals as a writable character buffer. The wrapper first passes null
		/// with arraySize 0 as a size query, then passes a builder of the returned capacity.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformFileVersion", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformFileVersion_32(nint rfsgSession, string waveformName, int arraySize, StringBuilder waveformFileVersion);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformFileVersion", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformFileVersion_64(nint rfsgSession, string waveformName, int arraySize, StringBuilder waveformFileVersion);

		/// <summary>
		/// This is the file-based form of the version query. It takes a path instead of a session
		/// and uses the same two-call size protocol.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformFileVersionFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadWaveformFileVersionFromFile_32(string filePath, int arraySize, StringBuilder waveformFileVersion);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformFileVersionFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadWaveformFileVersionFromFile_64(string filePath, int arraySize, StringBuilder waveformFileVersion);

		/// <summary>
		/// Takes a single session handle and the script text, and returns a status code.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_SetScriptToGenerateSingleRFSG", CallingConvention = CallingConvention.StdCall)]
		static extern int SetScriptToGenerateSingleRFSG_32(nint rfsgSession, string scriptText);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_SetScriptToGenerateSingleRFSG", CallingConvention = CallingConvention.StdCall)]
		static extern int SetScriptToGenerateSingleRFSG_64(nint rfsgSession, string scriptText);

		/// <summary>
		/// The 32-bit multi-session script import takes nint handles and matches
		/// ReadAndDownloadWaveformsFromFile_32 in how it passes sessions.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_SetScriptToGenerateMultipleRFSG", CallingConvention = CallingConvention.StdCall)]
		static extern int SetScriptToGenerateMultipleRFSG_32([In] nint[] rfsgSessions, int numberOfSessions, string scriptText);

		/// <summary>
		/// As with the multi-session download, the 64-bit form takes uint handles, which the
		/// wrapper produces by narrowing each IntPtr.
		/// </summary>
		[DllImport(NativeDllName64, EntryPoint = "evreTro_SetScriptToGenerateMultipleRFSG", CallingConvention = CallingConvention.StdCall)]
		static extern int SetScriptToGenerateMultipleRFSG_64([In] uint[] rfsgSessions, int numberOfSessions, string scriptText);

		/// <summary>
		/// The FromFile imports read a setting directly from a file for the waveform at
		/// waveformIndex, without any session.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadPeakPowerAdjustmentFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadPeakPowerAdjustmentFromFile_32(string filePath, int waveformIndex, out double peakPowerAdjustment);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadPeakPowerAdjustmentFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadPeakPowerAdjustmentFromFile_64(string filePath, int waveformIndex, out double peakPowerAdjustment);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadSampleRateFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadSampleRateFromFile_32(string filePath, int waveformIndex, out double sampleRate);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadSampleRateFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadSampleRateFromFile_64(string filePath, int waveformIndex, out double sampleRate);

		/// <summary>
		/// Here numberOfLocations is the capacity of the [Out] array rather than a count to send.
		/// actualNumberOfLocations reports how many entries were written.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadRFBlankingMarkerLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingMarkerLocationsFromFile_32(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] markerLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadRFBlankingMarkerLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingMarkerLocationsFromFile_64(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] markerLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadBurstStartLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadBurstStartLocationsFromFile_32(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] burstStartLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadBurstStartLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadBurstStartLocationsFromFile_64(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] burstStartLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadBurstStopLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadBurstStopLocationsFromFile_32(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] burstStopLocations, out int actualNumberOfLocations);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadBurstStopLocationsFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadBurstStopLocationsFromFile_64(string filePath, int waveformIndex, int numberOfLocations, [Out] int[] burstStopLocations, out int actualNumberOfLocations);

		/// <summary>
		/// The same export serves two calls: passing size 0 and null returns the description
		/// length, and a second call fills the StringBuilder. errorCode is set by both calls.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_GetError", CallingConvention = CallingConvention.StdCall)]
		static extern int GetError_32(out int errorCode, int errorDescriptionBufferSize, StringBuilder errorDescription);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_GetError", CallingConvention = CallingConvention.StdCall)]
		static extern int GetError_64(out int errorCode, int errorDescriptionBufferSize, StringBuilder errorDescription);

		/// <summary>
		/// The marker source travels as a string, which is marshaled in only.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformRFBlankingMarkerSource", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingMarkerSource_32(nint rfsgSession, string waveformName, string markerSource);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformRFBlankingMarkerSource", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingMarkerSource_64(nint rfsgSession, string waveformName, string markerSource);

		/// <summary>
		/// The flag is an int on the native side; the wrapper converts a bool to 1 or 0 before
		/// calling.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformRFBlankingEnabled", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingEnabled_32(nint rfsgSession, string waveformName, int rfBlankingEnabled);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformRFBlankingEnabled", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRFBlankingEnabled_64(nint rfsgSession, string waveformName, int rfBlankingEnabled);

		/// <summary>
		/// The marker source comes back through a caller-sized StringBuilder, so the wrapper uses
		/// the same size-query-then-fill sequence as the version string.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformRFBlankingMarkerSource", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingMarkerSource_32(nint rfsgSession, string waveformName, int markerSourceSize, StringBuilder markerSource);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformRFBlankingMarkerSource", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingMarkerSource_64(nint rfsgSession, string waveformName, int markerSourceSize, StringBuilder markerSource);

		/// <summary>
		/// The enabled flag comes back as a raw int; the matching wrapper does not convert it to
		/// bool.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformRFBlankingEnabled", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingEnabled_32(nint rfsgSession, string waveformName, out int rfBlankingEnabled);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformRFBlankingEnabled", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRFBlankingEnabled_64(nint rfsgSession, string waveformName, out int rfBlankingEnabled);

		/// <summary>
		/// This is the file-based marker source read. The StringBuilder is again sized by a first
		/// call with markerSourceSize 0 and a null builder.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadRFBlankingMarkerSourceFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingMarkerSourceFromFile_32(string filePath, int waveformIndex, int markerSourceSize, StringBuilder markerSource);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadRFBlankingMarkerSourceFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingMarkerSourceFromFile_64(string filePath, int waveformIndex, int markerSourceSize, StringBuilder markerSource);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadRFBlankingEnabledFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingEnabledFromFile_32(string filePath, int waveformIndex, out int rfBlankingEnabled);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadRFBlankingEnabledFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRFBlankingEnabledFromFile_64(string filePath, int waveformIndex, out int rfBlankingEnabled);

		/// <summary>
		/// The qualified constant names resolve to the same constants as the short form used
		/// elsewhere. y is [In] only, and arraySize, not y.Length, tells the native side how many
		/// samples to read.
		/// </summary>
		[DllImport(RfsgPlaybackNativeMethods.NativeDllName32, EntryPoint = "evreTro_DownloadUserWaveformComplexF64", CallingConvention = CallingConvention.StdCall)]
		static extern int DownloadUserWaveformComplexF64_32(nint rfsgSession, string waveformName, double x0, double dx, [In()] ComplexDouble[] y, int arraySize, int burstPresent);

		[DllImport(RfsgPlaybackNativeMethods.NativeDllName64, EntryPoint = "evreTro_DownloadUserWaveformComplexF64", CallingConvention = CallingConvention.StdCall)]
		static extern int DownloadUserWaveformComplexF64_64(nint rfsgSession, string waveformName, double x0, double dx, [In()] ComplexDouble[] y, int arraySize, int burstPresent);

		/// <summary>
		/// This is the ComplexSingle form of the user waveform download. x0 and dx stay double even
		/// though the samples are single precision.
		/// </summary>
		[DllImport(RfsgPlaybackNativeMethods.NativeDllName32, EntryPoint = "evreTro_DownloadUserWaveformComplexF32", CallingConvention = CallingConvention.StdCall)]
		static extern int DownloadUserWaveformComplexF32_32(nint rfsgSession, string waveformName, double x0, double dx, [In()] ComplexSingle[] y, int arraySize, int burstPresent);

		[DllImport(RfsgPlaybackNativeMethods.NativeDllName64, EntryPoint = "evreTro_DownloadUserWaveformComplexF32", CallingConvention = CallingConvention.StdCall)]
		static extern int DownloadUserWaveformComplexF32_64(nint rfsgSession, string waveformName, double x0, double dx, [In()] ComplexSingle[] y, int arraySize, int burstPresent);

		/// <summary>
		/// Returns the names of downloaded waveforms in one StringBuilder, using the same zero-size
		/// query as the other string exports.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveDownloadedWaveformNames", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveDownloadedWaveformNames_32(nint rfsgSession, int arraySize, StringBuilder waveformNames);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveDownloadedWaveformNames", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveDownloadedWaveformNames_64(nint rfsgSession, int arraySize, StringBuilder waveformNames);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformSignalBandwidth", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSignalBandwidth_32(nint rfsgSession, string waveformName, double signalBandwidth);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformSignalBandwidth", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformSignalBandwidth_64(nint rfsgSession, string waveformName, double signalBandwidth);

		/// <summary>
		/// The mode travels as a plain int with no enum in between, so callers pass the native
		/// numeric value directly.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformLOOffsetMode", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformLOOffsetMode_32(nint rfsgSession, string waveformName, int value);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformLOOffsetMode", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformLOOffsetMode_64(nint rfsgSession, string waveformName, int value);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformSignalBandwidth", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSignalBandwidth_32(nint rfsgSession, string waveformName, out double signalBandwidth);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformSignalBandwidth", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSignalBandwidth_64(nint rfsgSession, string waveformName, out double signalBandwidth);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformLOOffsetMode", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformLOOffsetMode_32(nint rfsgSession, string waveformName, out int value);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformLOOffsetMode", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformLOOffsetMode_64(nint rfsgSession, string waveformName, out int value);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadSignalBandwidthFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadSignalBandwidthFromFile_32(string filePath, int waveformIndex, out double signalBandwidth);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadSignalBandwidthFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadSignalBandwidthFromFile_64(string filePath, int waveformIndex, out double signalBandwidth);

		/// <summary>
		/// The managed name uses Papr while the entry point spells it PAPR. EntryPoint maps one to
		/// the other, so renaming the managed method does not affect binding.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformPAPR", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformPapr_32(nint rfsgSession, string waveformName, double papr);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformPAPR", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformPapr_64(nint rfsgSession, string waveformName, double papr);

		/// <summary>
		/// The runtime scaling value is passed as a double, the same as the other numeric Store
		/// imports.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreWaveformRuntimeScaling", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRuntimeScaling_32(nint rfsgSession, string waveformName, double runtimeScaling);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreWaveformRuntimeScaling", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreWaveformRuntimeScaling_64(nint rfsgSession, string waveformName, double runtimeScaling);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformPAPR", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformPapr_32(nint rfsgSession, string waveformName, out double papr);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformPAPR", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformPapr_64(nint rfsgSession, string waveformName, out double papr);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformRuntimeScaling", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRuntimeScaling_32(nint rfsgSession, string waveformName, out double runtimeScaling);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformRuntimeScaling", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformRuntimeScaling_64(nint rfsgSession, string waveformName, out double runtimeScaling);

		/// <summary>
		/// The waveform size comes back as an int out value through the usual Retrieve shape.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveWaveformSize", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSize_32(nint rfsgSession, string waveformName, out int waveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveWaveformSize", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveWaveformSize_64(nint rfsgSession, string waveformName, out int waveformSize);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadPAPRFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadPaprFromFile_32(string filePath, int waveformIndex, out double papr);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadPAPRFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadPaprFromFile_64(string filePath, int waveformIndex, out double papr);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadRuntimeScalingFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRuntimeScalingFromFile_32(string filePath, int waveformIndex, out double runtimeScaling);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadRuntimeScalingFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadRuntimeScalingFromFile_64(string filePath, int waveformIndex, out double runtimeScaling);

		/// <summary>
		/// Reads the stored size of the waveform at waveformIndex from the file, without a session.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_ReadWaveformSizeFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadWaveformSizeFromFile_32(string filePath, int waveformIndex, out int waveformSize);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_ReadWaveformSizeFromFile", CallingConvention = CallingConvention.StdCall)]
		static extern int ReadWaveformSizeFromFile_64(string filePath, int waveformIndex, out int waveformSize);

		/// <summary>
		/// These two imports are keyed by a channel name on the session, not by a waveform name,
		/// and carry their setting as an int.
		/// </summary>
		[DllImport(NativeDllName32, EntryPoint = "evreTro_StoreAutomaticSGSASharedLO", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreAutomaticSGSASharedLO_32(nint rfsgSession, string channelName, int automaticSGSASharedLO);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_StoreAutomaticSGSASharedLO", CallingConvention = CallingConvention.StdCall)]
		static extern int StoreAutomaticSGSASharedLO_64(nint rfsgSession, string channelName, int automaticSGSASharedLO);

		[DllImport(NativeDllName32, EntryPoint = "evreTro_RetrieveAutomaticSGSASharedLO", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveAutomaticSGSASharedLO_32(nint rfsgSession, string channelName, out int automaticSGSASharedLO);

		[DllImport(NativeDllName64, EntryPoint = "evreTro_RetrieveAutomaticSGSASharedLO", CallingConvention = CallingConvention.StdCall)]
		static extern int RetrieveAutomaticSGSASharedLO_64(nint rfsgSession, string channelName, out int automaticSGSASharedLO);

		#endregion

		/// <summary>
		/// Forwards the session handle and both strings to the import that matches the process
		/// bitness, and returns the native status unchanged.
		/// </summary>
		internal static int ReadAndDownloadWaveformFromFile(nint rfsgSession, string filePath, string rfsgWaveformName)
		{
			if (Is64BitProcess)
			{
				return ReadAndDownloadWaveformFromFile_64(rfsgSession, filePath, rfsgWaveformName);
			}
			else
			{
				return ReadAndDownloadWaveformFromFile_32(rfsgSession, filePath, rfsgWaveformName);
			}
		}

		/// <summary>
		/// Sessions arrive as IntPtr[] but are converted only on the 64-bit path. The 32-bit path
		/// hands the array to the nint import as it is.
		/// </summary>
		internal static int ReadAndDownloadWaveformsFromFile(IntPtr[] rfsgSessions, int numberOfSessions, string filePath, string rfsgWaveformName)
		{
			if (Is64BitProcess)
			{
				// The copy is sized by numberOfSessions, not by rfsgSessions.Length. A count above
				// the array length throws IndexOutOfRangeException in the loop, and a smaller
				// count copies only the leading handles.
				uint[] sessions = new uint[numberOfSessions];
				for (int i = 0; i < numberOfSessions; i++)
				{
					// ToInt32 throws OverflowException on a 64-bit process if the handle does not
					// fit in 32 bits. The unchecked cast then keeps the bit pattern, so -1 becomes
					// 4294967295 and 5 stays 5.
					sessions[i] = unchecked((uint)rfsgSessions[i].ToInt32());
				}

				return ReadAndDownloadWaveformsFromFile_64(sessions, numberOfSessions, filePath, rfsgWaveformName);
			}
			else
			{
				// No copy is needed here, because nint and IntPtr are the same native-width type
				// in a 32-bit process.
				return ReadAndDownloadWaveformsFromFile_32(rfsgSessions, numberOfSessions, filePath, rfsgWaveformName);
			}
		}

		/// <summary>
		/// The ref on outputWaveform is never used to replace the array. Only its contents change,
		/// written by the native call through the pinned pointer.
		/// </summary>
		internal unsafe static int ReadWaveformFromFileComplexF32(string filePath, int outputWaveformBufferSize, out double t0, out double dt, ref ComplexSingle[] outputWaveform, out int actualWaveformSize)
		{
			// fixed pins the array for the whole native call so the garbage collector cannot move
			// it while native code writes. By C# rules, a null or empty array yields a null
			// pointer here.
			fixed (ComplexSingle* ptrOutputWaveform = outputWaveform)
			{
				// The bitness branch sits inside the fixed block so that either import receives
				// the same pinned pointer. The pin is released only after the call returns.
				if (Is64BitProcess)
				{
					return ReadWaveformFromFileComplexF32_64(filePath, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
				else
				{
					return ReadWaveformFromFileComplexF32_32(filePath, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
			}
		}

		/// <summary>
		/// Matches ReadWaveformFromFileComplexF32 step for step, but pins a ComplexDouble array and
		/// calls the F64 imports.
		/// </summary>
		internal unsafe static int ReadWaveformFromFileComplexF64(string filePath, int outputWaveformBufferSize, out double t0, out double dt, ref ComplexDouble[] outputWaveform, out int actualWaveformSize)
		{
			// Pins the double-precision sample buffer for the duration of the call. Again, a null
			// or empty array turns into a null pointer.
			fixed (ComplexDouble* ptrOutputWaveform = outputWaveform)
			{
				if (Is64BitProcess)
				{
					return ReadWaveformFromFileComplexF64_64(filePath, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
				else
				{
					return ReadWaveformFromFileComplexF64_32(filePath, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
			}
		}

		/// <summary>
		/// Only the sample buffer is pinned with fixed. t0 and dt are handed to the imports as
		/// [Out] arrays, which the marshaler pins itself, and their references are not reassigned
		/// despite ref.
		/// </summary>
		internal unsafe static int ReadWaveformsFromFileComplexF32(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, ref double[] t0, ref double[] dt, ref ComplexSingle[] outputWaveform, out int actualSizePerWaveform)
		{
			// One pinned buffer receives all numberOfWaveforms waveforms. Its capacity reaches the
			// native side only through outputBufferSizePerWaveform and numberOfWaveforms, not
			// through the array length.
			fixed (ComplexSingle* ptrOutputWaveform = outputWaveform)
			{
				if (Is64BitProcess)
				{
					return ReadWaveformsFromFileComplexF32_64(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, ptrOutputWaveform, out actualSizePerWaveform);
				}
				else
				{
					return ReadWaveformsFromFileComplexF32_32(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, ptrOutputWaveform, out actualSizePerWaveform);
				}
			}
		}

		/// <summary>
		/// This is the ComplexDouble form of the multi-waveform read, with the same pinning of the
		/// sample buffer and marshaler handling of the t0 and dt arrays.
		/// </summary>
		internal unsafe static int ReadWaveformsFromFileComplexF64(string filePath, int numberOfWaveforms, int outputBufferSizePerWaveform, ref double[] t0, ref double[] dt, ref ComplexDouble[] outputWaveform, out int actualSizePerWaveform)
		{
			fixed (ComplexDouble* ptrOutputWaveform = outputWaveform)
			{
				if (Is64BitProcess)
				{
					return ReadWaveformsFromFileComplexF64_64(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, ptrOutputWaveform, out actualSizePerWaveform);
				}
				else
				{
					return ReadWaveformsFromFileComplexF64_32(filePath, numberOfWaveforms, outputBufferSizePerWaveform, t0, dt, ptrOutputWaveform, out actualSizePerWaveform);
				}
			}
		}

		/// <summary>
		/// Same pinning pattern as ReadWaveformFromFileComplexF32, with waveformIndex passed
		/// through to select which waveform in the file is read.
		/// </summary>
		internal unsafe static int ReadWaveformFromFileByIndexComplexF32(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, ref ComplexSingle[] outputWaveform, out int actualWaveformSize)
		{
			fixed (ComplexSingle* ptrOutputWaveform = outputWaveform)
			{
				if (Is64BitProcess)
				{
					return ReadWaveformFromFileByIndexComplexF32_64(filePath, waveformIndex, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
				else
				{
					return ReadWaveformFromFileByIndexComplexF32_32(filePath, waveformIndex, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
			}
		}

		/// <summary>
		/// This is the ComplexDouble by-index read. t0, dt and actualWaveformSize are set by the
		/// chosen import through out parameters.
		/// </summary>
		internal unsafe static int ReadWaveformFromFileByIndexComplexF64(string filePath, int waveformIndex, int outputWaveformBufferSize, out double t0, out double dt, ref ComplexDouble[] outputWaveform, out int actualWaveformSize)
		{
			fixed (ComplexDouble* ptrOutputWaveform = outputWaveform)
			{
				if (Is64BitProcess)
				{
					return ReadWaveformFromFileByIndexComplexF64_64(filePath, waveformIndex, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
				else
				{
					return ReadWaveformFromFileByIndexComplexF64_32(filePath, waveformIndex, outputWaveformBufferSize, out t0, out dt, ptrOutputWaveform, out actualWaveformSize);
				}
			}
		}

		/// <summary>
		/// A direct bitness dispatch. The waveform name is marshaled as an ANSI string and the
		/// status is returned unchanged.
		/// </summary>
		internal static int ClearWaveform(nint rfsgSession, string waveformName)
		{
			if (Is64BitProcess)
			{
				return ClearWaveform_64(rfsgSession, waveformName);
			}
			else
			{
				return ClearWaveform_32(rfsgSession, waveformName);
			}
		}

		/// <summary>
		/// Takes only the session and returns the native status for clearing every waveform on it.
		/// </summary>
		internal static int ClearAllWaveforms(nint rfsgSession)
		{
			if (Is64BitProcess)
			{
				return ClearAllWaveforms_64(rfsgSession);
			}
			else
			{
				return ClearAllWaveforms_32(rfsgSession);
			}
		}

		/// <summary>
		/// The sample rate double is forwarded as is; no range is checked on the managed side.
		/// </summary>
		internal static int StoreWaveformSampleRate(nint rfsgSession, string waveformName, double sampleRate)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformSampleRate_64(rfsgSession, waveformName, sampleRate);
			}
			else
			{
				return StoreWaveformSampleRate_32(rfsgSession, waveformName, sampleRate);
			}
		}

		/// <summary>
		/// Forwards the adjustment value unchanged to the import that matches the process bitness.
		/// </summary>
		internal static int StoreWaveformPeakPowerAdjustment(nint rfsgSession, string waveformName, double peakPowerAdjustment)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformPeakPowerAdjustment_64(rfsgSession, waveformName, peakPowerAdjustment);
			}
			else
			{
				return StoreWaveformPeakPowerAdjustment_32(rfsgSession, waveformName, peakPowerAdjustment);
			}
		}

		/// <summary>
		/// Both the array and its count are forwarded. numberOfLocations, not
		/// markerLocations.Length, sets how many entries the native side reads.
		/// </summary>
		internal static int StoreWaveformRFBlankingMarkerLocations(nint rfsgSession, string waveformName, int[] markerLocations, int numberOfLocations)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformRFBlankingMarkerLocations_64(rfsgSession, waveformName, markerLocations, numberOfLocations);
			}
			else
			{
				return StoreWaveformRFBlankingMarkerLocations_32(rfsgSession, waveformName, markerLocations, numberOfLocations);
			}
		}

		/// <summary>
		/// Same shape as the marker location store: the array is passed in only, with an explicit
		/// count.
		/// </summary>
		internal static int StoreWaveformBurstStartLocations(nint rfsgSession, string waveformName, int[] burstStartLocations, int numberOfLocations)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformBurstStartLocations_64(rfsgSession, waveformName, burstStartLocations, numberOfLocations);
			}
			else
			{
				return StoreWaveformBurstStartLocations_32(rfsgSession, waveformName, burstStartLocations, numberOfLocations);
			}
		}

		/// <summary>
		/// Forwards the stop location array and its count; the array is not modified by the call.
		/// </summary>
		internal static int StoreWaveformBurstStopLocations(nint rfsgSession, string waveformName, int[] burstStopLocations, int numberOfLocations)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformBurstStopLocations_64(rfsgSession, waveformName, burstStopLocations, numberOfLocations);
			}
			else
			{
				return StoreWaveformBurstStopLocations_32(rfsgSession, waveformName, burstStopLocations, numberOfLocations);
			}
		}

		/// <summary>
		/// A plain int forward, identical in both branches apart from the import used.
		/// </summary>
		internal static int StoreWaveformSize(nint rfsgSession, string waveformName, int waveformSize)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformSize_64(rfsgSession, waveformName, waveformSize);
			}
			else
			{
				return StoreWaveformSize_32(rfsgSession, waveformName, waveformSize);
			}
		}

		/// <summary>
		/// The out value is assigned by whichever import runs, so callers should check the returned
		/// status before trusting sampleRate.
		/// </summary>
		internal static int RetrieveWaveformSampleRate(nint rfsgSession, string waveformName, out double sampleRate)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformSampleRate_64(rfsgSession, waveformName, out sampleRate);
			}
			else
			{
				return RetrieveWaveformSampleRate_32(rfsgSession, waveformName, out sampleRate);
			}
		}

		/// <summary>
		/// Returns the stored peak power adjustment through the out parameter along with the native
		/// status.
		/// </summary>
		internal static int RetrieveWaveformPeakPowerAdjustment(nint rfsgSession, string waveformName, out double peakPowerAdjustment)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformPeakPowerAdjustment_64(rfsgSession, waveformName, out peakPowerAdjustment);
			}
			else
			{
				return RetrieveWaveformPeakPowerAdjustment_32(rfsgSession, waveformName, out peakPowerAdjustment);
			}
		}

		/// <summary>
		/// The array reference is passed by value to an [Out] import, so its contents are filled in
		/// place. markerLocationsSize should state its capacity, and actualNumberOfLocations gives
		/// the filled count.
		/// </summary>
		internal static int RetrieveWaveformRFBlankingMarkerLocations(nint rfsgSession, string waveformName, int markerLocationsSize, ref int[] markerLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformRFBlankingMarkerLocations_64(rfsgSession, waveformName, markerLocationsSize, markerLocations, out actualNumberOfLocations);
			}
			else
			{
				return RetrieveWaveformRFBlankingMarkerLocations_32(rfsgSession, waveformName, markerLocationsSize, markerLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Same capacity-in and count-out contract as RetrieveWaveformRFBlankingMarkerLocations,
		/// applied to burst start positions.
		/// </summary>
		internal static int RetrieveWaveformBurstStartLocations(nint rfsgSession, string waveformName, int burstStartLocationsSize, ref int[] burstStartLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformBurstStartLocations_64(rfsgSession, waveformName, burstStartLocationsSize, burstStartLocations, out actualNumberOfLocations);
			}
			else
			{
				return RetrieveWaveformBurstStartLocations_32(rfsgSession, waveformName, burstStartLocationsSize, burstStartLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Same contract for burst stop positions: capacity in, filled count out, array contents
		/// written in place.
		/// </summary>
		internal static int RetrieveWaveformBurstStopLocations(nint rfsgSession, string waveformName, int burstStopLocationsSize, ref int[] burstStopLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformBurstStopLocations_64(rfsgSession, waveformName, burstStopLocationsSize, burstStopLocations, out actualNumberOfLocations);
			}
			else
			{
				return RetrieveWaveformBurstStopLocations_32(rfsgSession, waveformName, burstStopLocationsSize, burstStopLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Gets a string of unknown length in two native calls: a size query, then a fill of a
		/// StringBuilder of that size. A negative result at either step is returned as the status.
		/// </summary>
		public static int RetrieveWaveformFileVersion(nint rfsgSession, string waveformName, out string waveformFileVersion)
		{
			if (Is64BitProcess)
			{
				// Passing size 0 and a null builder asks only for the needed length. A negative
				// result is a status code rather than a size.
				var errorOrSize = (RetrieveWaveformFileVersion_64(rfsgSession, waveformName, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformFileVersion = null;
					// On failure the out string is null, not empty, so callers can tell a failed
					// query from an empty version.
					return errorOrSize;
				}
				// The returned count becomes the builder capacity. For example, if the query
				// returns 16, a 16-capacity builder is passed with arraySize 16 on the next call.
				var output = new StringBuilder(errorOrSize);
				// The fill call's result replaces the size, so the caller receives the status of
				// the fill, not the length from the query.
				errorOrSize = RetrieveWaveformFileVersion_64(rfsgSession, waveformName, errorOrSize, output);
				waveformFileVersion = output.ToString();
				return errorOrSize;
			}
			else
			{
				// Mirrors the 64-bit branch line for line, calling the _32 imports for both the
				// size query and the fill.
				var errorOrSize = (RetrieveWaveformFileVersion_32(rfsgSession, waveformName, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformFileVersion = null;
					return errorOrSize;
				}
				var output = new StringBuilder(errorOrSize);
				errorOrSize = RetrieveWaveformFileVersion_32(rfsgSession, waveformName, errorOrSize, output);
				waveformFileVersion = output.ToString();
				return errorOrSize;
			}

		}

		/// <summary>
		/// Uses the same two-call sequence as RetrieveWaveformFileVersion, but keyed by a file path
		/// instead of a session and waveform name.
		/// </summary>
		public static int ReadWaveformFileVersionFromFile(string filePath, out string waveformFileVersion)
		{
			if (Is64BitProcess)
			{
				// Size query: arraySize 0 with a null builder returns the needed capacity, or a
				// negative status.
				var errorOrSize = (ReadWaveformFileVersionFromFile_64(filePath, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformFileVersion = null;
					return errorOrSize;
				}
				// The builder is sized from the query result and then filled by a second call to
				// the same import.
				var output = new StringBuilder(errorOrSize);
				errorOrSize = ReadWaveformFileVersionFromFile_64(filePath, errorOrSize, output);
				waveformFileVersion = output.ToString();
				return errorOrSize;
			}
			else
			{
				// This is the 32-bit copy of the same size-then-fill sequence, with null again
				// returned on a failed query.
				var errorOrSize = (ReadWaveformFileVersionFromFile_32(filePath, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformFileVersion = null;
					return errorOrSize;
				}
				var output = new StringBuilder(errorOrSize);
				errorOrSize = ReadWaveformFileVersionFromFile_32(filePath, errorOrSize, output);
				waveformFileVersion = output.ToString();
				return errorOrSize;
			}

		}

		/// <summary>
		/// Forwards the script text for one session unchanged and returns the native status.
		/// </summary>
		internal static int SetScriptToGenerateSingleRFSG(nint rfsgSession, string scriptText)
		{
			if (Is64BitProcess)
			{
				return SetScriptToGenerateSingleRFSG_64(rfsgSession, scriptText);
			}
			else
			{
				return SetScriptToGenerateSingleRFSG_32(rfsgSession, scriptText);
			}
		}

		/// <summary>
		/// Converts handles only in 64-bit processes, exactly as ReadAndDownloadWaveformsFromFile
		/// does, before passing the script to all sessions.
		/// </summary>
		internal static int SetScriptToGenerateMultipleRFSG(IntPtr[] rfsgSessions, int numberOfSessions, string scriptText)
		{
			if (Is64BitProcess)
			{
				// The copy is sized by numberOfSessions. A count larger than rfsgSessions.Length
				// throws IndexOutOfRangeException inside the loop.
				uint[] sessions = new uint[numberOfSessions];
				for (int i = 0; i < numberOfSessions; i++)
				{
					// ToInt32 throws OverflowException for a handle outside the 32-bit range.
					// Otherwise the unchecked cast keeps the bits, so a negative value becomes a
					// large uint.
					sessions[i] = unchecked((uint)rfsgSessions[i].ToInt32());
				}

				return SetScriptToGenerateMultipleRFSG_64(sessions, numberOfSessions, scriptText);
			}
			else
			{
				return SetScriptToGenerateMultipleRFSG_32(rfsgSessions, numberOfSessions, scriptText);
			}
		}

		/// <summary>
		/// Reads the value for the waveform at waveformIndex straight from the file, with no
		/// session involved.
		/// </summary>
		internal static int ReadPeakPowerAdjustmentFromFile(string filePath, int waveformIndex, out double peakPowerAdjustment)
		{
			if (Is64BitProcess)
			{
				return ReadPeakPowerAdjustmentFromFile_64(filePath, waveformIndex, out peakPowerAdjustment);
			}
			else
			{
				return ReadPeakPowerAdjustmentFromFile_32(filePath, waveformIndex, out peakPowerAdjustment);
			}
		}

		/// <summary>
		/// File-based sample rate read; sampleRate is set by the chosen import.
		/// </summary>
		internal static int ReadSampleRateFromFile(string filePath, int waveformIndex, out double sampleRate)
		{
			if (Is64BitProcess)
			{
				return ReadSampleRateFromFile_64(filePath, waveformIndex, out sampleRate);
			}
			else
			{
				return ReadSampleRateFromFile_32(filePath, waveformIndex, out sampleRate);
			}
		}

		/// <summary>
		/// numberOfLocations is the capacity of markerLocations, not a count of data being sent.
		/// The native side writes into the array and reports the real count in
		/// actualNumberOfLocations.
		/// </summary>
		internal static int ReadRFBlankingMarkerLocationsFromFile(string filePath, int waveformIndex, int numberOfLocations, ref int[] markerLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return ReadRFBlankingMarkerLocationsFromFile_64(filePath, waveformIndex, numberOfLocations, markerLocations, out actualNumberOfLocations);
			}
			else
			{
				return ReadRFBlankingMarkerLocationsFromFile_32(filePath, waveformIndex, numberOfLocations, markerLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Same capacity and count contract as ReadRFBlankingMarkerLocationsFromFile, for burst
		/// start positions read from the file.
		/// </summary>
		internal static int ReadBurstStartLocationsFromFile(string filePath, int waveformIndex, int numberOfLocations, ref int[] burstStartLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return ReadBurstStartLocationsFromFile_64(filePath, waveformIndex, numberOfLocations, burstStartLocations, out actualNumberOfLocations);
			}
			else
			{
				return ReadBurstStartLocationsFromFile_32(filePath, waveformIndex, numberOfLocations, burstStartLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Same contract again, for burst stop positions read from the file.
		/// </summary>
		internal static int ReadBurstStopLocationsFromFile(string filePath, int waveformIndex, int numberOfLocations, ref int[] burstStopLocations, out int actualNumberOfLocations)
		{
			if (Is64BitProcess)
			{
				return ReadBurstStopLocationsFromFile_64(filePath, waveformIndex, numberOfLocations, burstStopLocations, out actualNumberOfLocations);
			}
			else
			{
				return ReadBurstStopLocationsFromFile_32(filePath, waveformIndex, numberOfLocations, burstStopLocations, out actualNumberOfLocations);
			}
		}

		/// <summary>
		/// Returns the pending native error code and its description, using a length query before
		/// fetching the text.
		/// </summary>
		internal static int GetError(out int errorCode, out string errorDescription)
		{
			if (Is64BitProcess)
			{
				// The description starts empty so it still has a defined value when no text is
				// fetched below.
				errorDescription = String.Empty;
				// The first call sets errorCode and returns the description length, or a negative
				// status, without writing any text.
				var errorOrSize = (GetError_64(out errorCode, 0, null));
				// Text is fetched only when the query succeeded and a nonzero code is pending.
				// With code 0, the method returns the query result and an empty string.
				if (errorOrSize >= 0 && errorCode != 0)
				{
					var output = new StringBuilder(errorOrSize);
					// The second call sets errorCode again, and its return value replaces the
					// length as the method's result.
					errorOrSize = GetError_64(out errorCode, errorOrSize, output);
					errorDescription = output.ToString();
				}
				return errorOrSize;
			}
			else
			{
				// The 32-bit branch repeats the same sequence, with the same empty default and the
				// same nonzero-code guard.
				errorDescription = String.Empty;
				var errorOrSize = (GetError_32(out errorCode, 0, null));
				if (errorOrSize >= 0 && errorCode != 0)
				{
					var output = new StringBuilder(errorOrSize);
					errorOrSize = GetError_32(out errorCode, errorOrSize, output);
					errorDescription = output.ToString();
				}
				return errorOrSize;
			}
		}

		/// <summary>
		/// The marker source string is forwarded unchanged to the import that matches the process
		/// bitness.
		/// </summary>
		internal static int StoreWaveformRFBlankingMarkerSource(nint rfsgSession, string waveformName, string markerSource)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformRFBlankingMarkerSource_64(rfsgSession, waveformName, markerSource);
			}
			else
			{
				return StoreWaveformRFBlankingMarkerSource_32(rfsgSession, waveformName, markerSource);
			}
		}

		/// <summary>
		/// Convert.ToInt32 maps true to 1 and false to 0, matching the int flag the import expects.
		/// </summary>
		internal static int StoreWaveformRFBlankingEnabled(nint rfsgSession, string waveformName, bool rfBlankingEnabled)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformRFBlankingEnabled_64(rfsgSession, waveformName, Convert.ToInt32(rfBlankingEnabled));
			}
			else
			{
				return StoreWaveformRFBlankingEnabled_32(rfsgSession, waveformName, Convert.ToInt32(rfBlankingEnabled));
			}
		}

		/// <summary>
		/// Uses the size-then-fill pattern. markerSource is null when the size query fails and
		/// holds the native text otherwise.
		/// </summary>
		internal static int RetrieveWaveformRFBlankingMarkerSource(nint rfsgSession, string waveformName, out string markerSource)
		{
			if (Is64BitProcess)
			{
				// A query with size 0 and a null builder returns the length needed for the marker
				// source, or a negative status.
				var errorOrSize = (RetrieveWaveformRFBlankingMarkerSource_64(rfsgSession, waveformName, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					markerSource = null;
					return errorOrSize;
				}
				// The builder is sized from the query result, and the fill call's status becomes
				// the method's return value.
				var output = new StringBuilder(errorOrSize);
				errorOrSize = RetrieveWaveformRFBlankingMarkerSource_64(rfsgSession, waveformName, errorOrSize, output);
				markerSource = output.ToString();
				return errorOrSize;
			}
			else
			{
				// This is the 32-bit copy of the same two-call sequence.
				var errorOrSize = (RetrieveWaveformRFBlankingMarkerSource_32(rfsgSession, waveformName, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					markerSource = null;
					return errorOrSize;
				}
				var output = new StringBuilder(errorOrSize);
				errorOrSize = RetrieveWaveformRFBlankingMarkerSource_32(rfsgSession, waveformName, errorOrSize, output);
				markerSource = output.ToString();
				return errorOrSize;
			}

		}

		/// <summary>
		/// Returns the flag as the raw int from the native side, unlike the store, which takes a
		/// bool.
		/// </summary>
		internal static int RetrieveWaveformRFBlankingEnabled(nint rfsgSession, string waveformName, out int rfBlankingEnabled)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformRFBlankingEnabled_64(rfsgSession, waveformName, out rfBlankingEnabled);
			}
			else
			{
				return RetrieveWaveformRFBlankingEnabled_32(rfsgSession, waveformName, out rfBlankingEnabled);
			}
		}

		/// <summary>
		/// Same two-call string read as RetrieveWaveformRFBlankingMarkerSource, but taken from the
		/// file entry at waveformIndex.
		/// </summary>
		internal static int ReadRFBlankingMarkerSourceFromFile(string filePath, int waveformIndex, out string markerSource)
		{
			if (Is64BitProcess)
			{
				// The size query for the file entry returns a negative status on failure, in which
				// case null is returned.
				var errorOrSize = (ReadRFBlankingMarkerSourceFromFile_64(filePath, waveformIndex, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					markerSource = null;
					return errorOrSize;
				}
				var output = new StringBuilder(errorOrSize);
				errorOrSize = ReadRFBlankingMarkerSourceFromFile_64(filePath, waveformIndex, errorOrSize, output);
				markerSource = output.ToString();
				return errorOrSize;
			}
			else
			{
				// This is the 32-bit twin of the file-based marker source read.
				var errorOrSize = (ReadRFBlankingMarkerSourceFromFile_32(filePath, waveformIndex, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					markerSource = null;
					return errorOrSize;
				}
				var output = new StringBuilder(errorOrSize);
				errorOrSize = ReadRFBlankingMarkerSourceFromFile_32(filePath, waveformIndex, errorOrSize, output);
				markerSource = output.ToString();
				return errorOrSize;
			}

		}

		/// <summary>
		/// Returns the file's flag as a raw int; the value is not converted to bool.
		/// </summary>
		internal static int ReadRFBlankingEnabledFromFile(string filePath, int waveformIndex, out int rfBlankingEnabled)
		{
			if (Is64BitProcess)
			{
				return ReadRFBlankingEnabledFromFile_64(filePath, waveformIndex, out rfBlankingEnabled);
			}
			else
			{
				return ReadRFBlankingEnabledFromFile_32(filePath, waveformIndex, out rfBlankingEnabled);
			}
		}

		/// <summary>
		/// The managed parameters t0 and dt feed the imports' x0 and dx. burstPresent becomes 1 or
		/// 0, and arraySize is forwarded independently of y.Length.
		/// </summary>
		public static int DownloadUserWaveformComplexF64(nint rfsgSession, string waveformName, double t0, double dt, ComplexDouble[] y, int arraySize, Boolean burstPresent)
		{
			if (Is64BitProcess)
			{
				return DownloadUserWaveformComplexF64_64(rfsgSession, waveformName, t0, dt, y, arraySize, Convert.ToInt32(burstPresent));
			}
			else
			{
				return DownloadUserWaveformComplexF64_32(rfsgSession, waveformName, t0, dt, y, arraySize, Convert.ToInt32(burstPresent));
			}
		}

		/// <summary>
		/// This is the ComplexSingle form of the download, with the same bool-to-int conversion and
		/// an explicit arraySize.
		/// </summary>
		public static int DownloadUserWaveformComplexF32(nint rfsgSession, string waveformName, double t0, double dt, ComplexSingle[] y, int arraySize, Boolean burstPresent)
		{
			if (Is64BitProcess)
			{
				return DownloadUserWaveformComplexF32_64(rfsgSession, waveformName, t0, dt, y, arraySize, Convert.ToInt32(burstPresent));
			}
			else
			{
				return DownloadUserWaveformComplexF32_32(rfsgSession, waveformName, t0, dt, y, arraySize, Convert.ToInt32(burstPresent));
			}
		}

		/// <summary>
		/// Fetches all downloaded waveform names as a single string, using the size-then-fill
		/// pattern.
		/// </summary>
		public static int RetrieveDownloadedWaveformNames(nint rfsgSession, out string waveformNames)
		{
			if (Is64BitProcess)
			{
				// The first call only reports the needed length, or a negative status, in which
				// case waveformNames is null.
				var errorOrSize = (RetrieveDownloadedWaveformNames_64(rfsgSession, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformNames = null;
					return errorOrSize;
				}

				var output = new StringBuilder(errorOrSize);
				// Unlike the other two-call wrappers, this fill call's return value is not kept.
				// The method returns the size reported by the first call.
				RetrieveDownloadedWaveformNames_64(rfsgSession, errorOrSize, output);
				waveformNames = output.ToString();
				return errorOrSize;
			}
			else
			{
				var errorOrSize = (RetrieveDownloadedWaveformNames_32(rfsgSession, 0, null));
				if (errorOrSize < 0)
				{
					// Error, return
					waveformNames = null;
					return errorOrSize;
				}

				var output = new StringBuilder(errorOrSize);
				// The 32-bit branch likewise discards the fill call's result and returns the size
				// from the query.
				RetrieveDownloadedWaveformNames_32(rfsgSession, errorOrSize, output);
				waveformNames = output.ToString();
				return errorOrSize;
			}
		}

		/// <summary>
		/// Forwards the bandwidth value unchanged to the import that matches the process bitness.
		/// </summary>
		internal static int StoreWaveformSignalBandwidth(nint rfsgSession, string waveformName, double signalBandwidth)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformSignalBandwidth_64(rfsgSession, waveformName, signalBandwidth);
			}
			else
			{
				return StoreWaveformSignalBandwidth_32(rfsgSession, waveformName, signalBandwidth);
			}
		}

		/// <summary>
		/// The mode is passed as a raw int, so its meaning is set entirely by the native side.
		/// </summary>
		internal static int StoreWaveformLOOffsetMode(nint rfsgSession, string waveformName, int value)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformLOOffsetMode_64(rfsgSession, waveformName, value);
			}
			else
			{
				return StoreWaveformLOOffsetMode_32(rfsgSession, waveformName, value);
			}
		}

		/// <summary>
		/// The out value is assigned by the chosen import, together with the returned status.
		/// </summary>
		internal static int RetrieveWaveformSignalBandwidth(nint rfsgSession, string waveformName, out double signalBandwidth)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformSignalBandwidth_64(rfsgSession, waveformName, out signalBandwidth);
			}
			else
			{
				return RetrieveWaveformSignalBandwidth_32(rfsgSession, waveformName, out signalBandwidth);
			}
		}

		/// <summary>
		/// Returns the mode as the raw int the native side stored.
		/// </summary>
		internal static int RetrieveWaveformLOOffsetMode(nint rfsgSession, string waveformName, out int value)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformLOOffsetMode_64(rfsgSession, waveformName, out value);
			}
			else
			{
				return RetrieveWaveformLOOffsetMode_32(rfsgSession, waveformName, out value);
			}
		}

		/// <summary>
		/// Reads the bandwidth for the waveform at waveformIndex directly from the file.
		/// </summary>
		internal static int ReadSignalBandwidthFromFile(string filePath, int waveformIndex, out double signalBandwidth)
		{
			if (Is64BitProcess)
			{
				return ReadSignalBandwidthFromFile_64(filePath, waveformIndex, out signalBandwidth);
			}
			else
			{
				return ReadSignalBandwidthFromFile_32(filePath, waveformIndex, out signalBandwidth);
			}
		}

		/// <summary>
		/// Forwards to the PAPR entry point through the Papr-named import.
		/// </summary>
		internal static int StoreWaveformPapr(nint rfsgSession, string waveformName, double papr)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformPapr_64(rfsgSession, waveformName, papr);
			}
			else
			{
				return StoreWaveformPapr_32(rfsgSession, waveformName, papr);
			}
		}

		/// <summary>
		/// Forwards the runtime scaling double unchanged to the import that matches the process
		/// bitness.
		/// </summary>
		internal static int StoreWaveformRuntimeScaling(nint rfsgSession, string waveformName, double runtimeScaling)
		{
			if (Is64BitProcess)
			{
				return StoreWaveformRuntimeScaling_64(rfsgSession, waveformName, runtimeScaling);
			}
			else
			{
				return StoreWaveformRuntimeScaling_32(rfsgSession, waveformName, runtimeScaling);
			}
		}

		/// <summary>
		/// Reads back through the PAPR entry point; papr is assigned by the chosen import.
		/// </summary>
		internal static int RetrieveWaveformPapr(nint rfsgSession, string waveformName, out double papr)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformPapr_64(rfsgSession, waveformName, out papr);
			}
			else
			{
				return RetrieveWaveformPapr_32(rfsgSession, waveformName, out papr);
			}
		}

		/// <summary>
		/// Returns the stored runtime scaling through the out parameter along with the native
		/// status.
		/// </summary>
		internal static int RetrieveWaveformRuntimeScaling(nint rfsgSession, string waveformName, out double runtimeScaling)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformRuntimeScaling_64(rfsgSession, waveformName, out runtimeScaling);
			}
			else
			{
				return RetrieveWaveformRuntimeScaling_32(rfsgSession, waveformName, out runtimeScaling);
			}
		}

		/// <summary>
		/// Returns the stored waveform size as an int through the out parameter.
		/// </summary>
		internal static int RetrieveWaveformSize(nint rfsgSession, string waveformName, out int waveformSize)
		{
			if (Is64BitProcess)
			{
				return RetrieveWaveformSize_64(rfsgSession, waveformName, out waveformSize);
			}
			else
			{
				return RetrieveWaveformSize_32(rfsgSession, waveformName, out waveformSize);
			}
		}

		/// <summary>
		/// File-based form of RetrieveWaveformPapr, selecting the waveform by index.
		/// </summary>
		internal static int ReadPaprFromFile(string filePath, int waveformIndex, out double papr)
		{
			if (Is64BitProcess)
			{
				return ReadPaprFromFile_64(filePath, waveformIndex, out papr);
			}
			else
			{
				return ReadPaprFromFile_32(filePath, waveformIndex, out papr);
			}
		}

		/// <summary>
		/// Reads the runtime scaling for the waveform at waveformIndex from the file.
		/// </summary>
		internal static int ReadRuntimeScalingFromFile(string filePath, int waveformIndex, out double runtimeScaling)
		{
			if (Is64BitProcess)
			{
				return ReadRuntimeScalingFromFile_64(filePath, waveformIndex, out runtimeScaling);
			}
			else
			{
				return ReadRuntimeScalingFromFile_32(filePath, waveformIndex, out runtimeScaling);
			}
		}

		/// <summary>
		/// Reads the waveform size for the given index from the file without reading the samples.
		/// </summary>
		internal static int ReadWaveformSizeFromFile(string filePath, int waveformIndex, out int waveformSize)
		{
			if (Is64BitProcess)
			{
				return ReadWaveformSizeFromFile_64(filePath, waveformIndex, out waveformSize);
			}
			else
			{
				return ReadWaveformSizeFromFile_32(filePath, waveformIndex, out waveformSize);
			}
		}

		/// <summary>
		/// Keyed by channel name rather than waveform name, with the setting passed as a raw int.
		/// </summary>
		internal static int StoreAutomaticSGSASharedLO(nint rfsgSession, string channelName, int automaticSGSASharedLO)
		{
			if (Is64BitProcess)
			{
				return StoreAutomaticSGSASharedLO_64(rfsgSession, channelName, automaticSGSASharedLO);
			}
			else
			{
				return StoreAutomaticSGSASharedLO_32(rfsgSession, channelName, automaticSGSASharedLO);
			}
		}

		/// <summary>
		/// Returns the channel setting as a raw int through the out parameter.
		/// </summary>
		internal static int RetrieveAutomaticSGSASharedLO(nint rfsgSession, string channelName, out int automaticSGSASharedLO)
		{
			if (Is64BitProcess)
			{
				return RetrieveAutomaticSGSASharedLO_64(rfsgSession, channelName, out automaticSGSASharedLO);
			}
			else
			{
				return RetrieveAutomaticSGSASharedLO_32(rfsgSession, channelName, out automaticSGSASharedLO);
			}
		}

	}
}
