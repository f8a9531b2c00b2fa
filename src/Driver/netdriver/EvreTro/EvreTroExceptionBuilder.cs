/*
 * Creates exceptions for other code to throw, without throwing them itself. Every factory except
 * ExternalException routes its text through GetCompleteErrorDescription, which puts a localized
 * prefix in front of it. Strings come from the shared static ResourceManager, which reads the
 * named resource set from this assembly. The private constructor means callers use only the static
 * members.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Resources;

namespace NationalInstruments.ModularInstruments.EvreTro.Internal
{
    internal class RfsgPlaybackExceptionBuilder : NationalInstruments.Restricted.ExceptionBuilderBase
    {
        private RfsgPlaybackExceptionBuilder()
        {
        }

        internal static string GetResourceString(string resourceStringName)
        {
            // The lookup uses the current UI culture and returns null when the name has no entry.
            return ResourceManager.GetString(resourceStringName);
        }

        private static string GetCompleteErrorDescription(string errorDescription)
        {
            // With prefix P and description "bad value", the result is "P: bad value". A missing
            // prefix resource is null, which Format renders as empty, leaving ": bad value".
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1}", GetResourceString("xExceptionMessagePrefix"), errorDescription);
        }

        internal static Exception ExternalException(string message, int code)
        {
            // The message and code pass through unchanged, with no prefix added.
            return new ExternalException(message, code);
        }

        internal static Exception OutOfMemoryException(string message)
        {
            return new OutOfMemoryException(GetCompleteErrorDescription(message));
        }

        internal static Exception TDMSInteractionException(string message)
        {
            return new Exception(GetCompleteErrorDescription(message));
        }

        internal static Exception ArgumentException(string message)
        {
            return new ArgumentException(GetCompleteErrorDescription(message));
        }

        internal static Exception InvalidWaveformTypeException()
        {
            return new ArgumentException(GetCompleteErrorDescription(GetResourceString("xInvalidWaveformType")));
        }

        internal static Exception NullValue(string paramName)
        {
            return new ArgumentNullException(paramName, GetCompleteErrorDescription(GetResourceString("xArgumentNull")));
        }

        internal static Exception InternalException(string message)
        {
            // The resource text and the caller's message are joined by a newline first, so the
            // result reads "prefix: resource", then the message on the next line.
            return new System.Exception(GetCompleteErrorDescription(RfsgPlaybackExceptionBuilder.GetResourceString("xInternalSoftwareError") + "\n" + message));
        }

        internal static Exception OutOfMemoryExceptionLV(string message)
        {
            return new OutOfMemoryException(GetCompleteErrorDescription(RfsgPlaybackExceptionBuilder.GetResourceString("xOutofMemoryLV") + "\n" + message));
        }

        internal static Exception Exception(string message)
        {
            return new Exception(GetCompleteErrorDescription(message));
        }

        /// <summary>
        /// This static field is set up before any static member is first used, so the methods above
        /// can rely on it.
        /// </summary>
        internal static readonly ResourceManager ResourceManager = new ResourceManager("NationalInstruments.ModularInstruments.EvreTro.Internal.Resource", System.Reflection.Assembly.GetExecutingAssembly());
    }
}
